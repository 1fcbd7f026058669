/*
 * Saves each object with one of the listed tags into a .reg text file and a .dat byte file under
 * Saves, and rebuilds them on load. Per object, Save queues a marker line, the prefab name and the
 * current byte offset, then its values as BitConverter bytes. guardar_archivo writes the lines and
 * the joined bytes. Load reads both files, destroys the tagged objects, then instantiates the
 * resource named in each marker record and reads its values from the stored offset. The static
 * indice is the byte total while saving and the read cursor while loading.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class customSaveLoad : MonoBehaviour {
	
	/// <summary>
	/// Because indice serves both purposes, reads must follow the write order and types exactly.
	/// </summary>
	[System.NonSerialized] public static int indice;
	/// <summary>
	/// Register index of an object's first text line; iTexto counts the text lines already read
	/// from there.
	/// </summary>
	[System.NonSerialized] public static int indiceTexto;
	[System.NonSerialized] public static int iTexto;
	[System.NonSerialized] public static string[] Registro;
	[System.NonSerialized] public static byte[] Datos;
	/// <summary>
	/// Lines and byte blocks queued for the next write; guardar_archivo clears both after writing.
	/// </summary>
	[System.NonSerialized] public static System.Collections.ArrayList registroDatos = new System.Collections.ArrayList();
	[System.NonSerialized] public static System.Collections.ArrayList matrizDatos = new System.Collections.ArrayList();
	[System.NonSerialized] public static string[] Tags = new string[] {"Player", "Respawn"};
	/// <summary>
	/// Prefix on the line that starts each keyed entry or object record; launcherSaveLoad
	/// overwrites this and Tags at Start.
	/// </summary>
	[System.NonSerialized] public static string Marcador = "#!!@#";
	
	public static int index(string clave) {
		var i = 0;
		while (i<Registro.Length) {
			if (Registro[i] == clave) {
				break;
			}
			i++;
		}
		// Gives the position just after the first matching line, where the type line sits; with no
		// match it gives Registro.Length + 1.
		return i+1;
	}
	public static object cargar(string clave) {
		object obj = null;
		// If nothing is loaded yet, or the key is not in the register, the result is null. An
		// unrecognised type name also gives null.
		if (Datos == null) { return obj; }
		var ind = index(Marcador+clave);
		if (ind >= Registro.Length) { return obj; }
		var tipo = Registro[ind];
		if (tipo == "String") {
			obj = Registro[ind+1];
		} else {
			// The line after the type holds the byte offset recorded at save time. Example: for
			// lines "#!!@#vida", "int", "0", index gives 1 and the int is read from byte 0.
			var tam = UnityScript.Lang.UnityBuiltins.parseInt(Registro[ind+1]);
			switch (tipo) {
			case "boolean":
				obj = System.BitConverter.ToBoolean(Datos, tam);
				break;
			case "int":
				obj = System.BitConverter.ToInt32(Datos, tam);
				break;
			case "float":
				obj = System.BitConverter.ToSingle(Datos, tam);
				break;
			case "double":
				obj = System.BitConverter.ToDouble(Datos, tam);
				break;
				
			}
		}
		return obj;
	}
	/// <summary>
	/// Each reader takes the value at indice and advances it by the type's size: one byte for bool,
	/// four for int and float, eight for double; nothing checks the type.
	/// </summary>
	public static bool Boolean() {
		indice++;
		return System.BitConverter.ToBoolean(Datos, indice-1);
	}
	public static void Boolean(bool @bool) {
		guardar(@bool);
	}
	public static int Int() {
		indice+=4;
		return System.BitConverter.ToInt32(Datos, indice-4);
	}
	public static void Int(int entero) {
		guardar(entero);
	}
	public static float Float() {
		indice+=4;
		return System.BitConverter.ToSingle(Datos, indice-4);
	}
	public static void Float(float @decimal) {
		guardar(@decimal);
	}
	public static double Double() {
		indice+=8;
		return System.BitConverter.ToDouble(Datos, indice-8);
	}
	public static void Double(double @decimal) {
		guardar(@decimal);
	}
	/// <summary>
	/// Adds a bare line; written during customSave it follows the object's offset line, where
	/// Texto() finds it at load.
	/// </summary>
	public static void Texto(string txt) {
		registroDatos.Add(txt);
	}
	/// <summary>
	/// The first call returns Registro[indiceTexto], and each later call returns the next line.
	/// </summary>
	public static string Texto() {
		iTexto++;
		return Registro[indiceTexto+iTexto-1];
	}
	public static void cargar_archivo(string nombreArchivo){
		string ruta = Application.dataPath + "/Saves/" + nombreArchivo;
		string rutaRegistro = ruta + ".reg";
		string rutaDatos = ruta + ".dat";
		Registro = System.IO.File.ReadAllLines(rutaRegistro);
		Datos = System.IO.File.ReadAllBytes(rutaDatos);
	}
	public static void guardar_archivo(string nombreArchivo)
	{
		// With no bytes queued nothing is written, even if lines were added, and the queues are
		// kept.
		if (indice == 0) { return; }
		int i = 0;
		System.IO.Directory.CreateDirectory(Application.dataPath + "/Saves");
		string ruta = Application.dataPath + "/Saves/" + nombreArchivo;
		string fileTexto = ruta + ".reg";
		string fileBinario = ruta + ".dat";
		
		var auxTexto = new string[registroDatos.Count];
		i=0;
		while (i<registroDatos.Count) {
			auxTexto[i] = registroDatos[i] as string;
			i++;
		}
		System.IO.File.WriteAllLines(fileTexto, auxTexto);
		
		// indice equals the sum of the queued block lengths, so the buffer fits them exactly;
		// indice is then reused as the copy position.
		byte[] block = new byte[indice];
		byte[] buffBlock = null;
		indice = 0;
		i=0;
		while (i<matrizDatos.Count) {//bucle de copia de bloques
			buffBlock = matrizDatos[i] as byte[];
			System.Buffer.BlockCopy(buffBlock, 0, block, indice, buffBlock.Length);
			indice+=buffBlock.Length;
			i++;
		}
		System.IO.File.WriteAllBytes(fileBinario, block);
		registroDatos.Clear();
		matrizDatos.Clear();
		indice = 0;
	}
	//guardado generico de tipos de datos
	public static void guardar(string clave, string texto) {
		registroDatos.Add(Marcador+clave);
		registroDatos.Add("String");
		registroDatos.Add(texto);
	}
	public static void guardar(string clave, int valor) {
		registroDatos.Add(Marcador+clave);
		registroDatos.Add("int");
		// The current byte total is the offset where this value's bytes will start.
		registroDatos.Add(indice.ToString());
		guardar(valor);
	}
	public static void guardar(string clave, float valor) {
		registroDatos.Add(Marcador+clave);
		registroDatos.Add("float");
		registroDatos.Add(indice.ToString());
		guardar(valor);
	}
	public static void guardar(string clave, double valor) {
		registroDatos.Add(Marcador+clave);
		registroDatos.Add("double");
		registroDatos.Add(indice.ToString());
		guardar(valor);
	}
	public static void guardar(string clave, bool valor) {
		registroDatos.Add(Marcador+clave);
		registroDatos.Add("boolean");
		registroDatos.Add(indice.ToString());
		guardar(valor);
	}
	/// <summary>
	/// Every byte writer ends here, and the block's length moves the offset that the next entry
	/// records.
	/// </summary>
	public static void guardar(byte[] block) {
		matrizDatos.Add(block);
		indice+=block.Length;
	}
	//guardado generico de tipos de datos
	public static void guardar(string texto){
		registroDatos.Add(texto);
	}
	public static void guardar(int entero){
		guardar(System.BitConverter.GetBytes(entero));
	}
	public static void guardar(float @decimal) {
		guardar(System.BitConverter.GetBytes(@decimal));
	}
	public static void guardar(double @decimal) {
		guardar(System.BitConverter.GetBytes(@decimal));
	}
	public static void guardar(bool @bool) {
		guardar(System.BitConverter.GetBytes(@bool));
	}
	public static void guardar(GameObject gObject) {
		registroDatos.Add(Marcador+"GameObject");
		// This name is later passed to Resources.Load, so the "(Clone)" of an instantiated copy is
		// removed.
		registroDatos.Add(gObject.name.Replace("(Clone)", string.Empty));
		registroDatos.Add(indice.ToString());
		var saveLoad = gObject.GetComponent<customSaveLoad>();
		// A component deriving from customSaveLoad writes its own data through customSave;
		// otherwise nine floats are saved. Example: two generic objects get offsets "0" and "36".
		if (saveLoad != null) {
			saveLoad.customSave();
		} else {
			saveGenericObject(gObject);
		}
	}
	
	public static void saveGenericObject(GameObject gObject) {
		// Position is world space, while rotation and scale are local; loadGenericObject reads
		// them back in this same order.
		guardar(gObject.transform.position.x);
		guardar(gObject.transform.position.y);
		guardar(gObject.transform.position.z);
		guardar(gObject.transform.localRotation.eulerAngles.x);
		guardar(gObject.transform.localRotation.eulerAngles.y);
		guardar(gObject.transform.localRotation.eulerAngles.z);
		guardar(gObject.transform.localScale.x);
		guardar(gObject.transform.localScale.y);
		guardar(gObject.transform.localScale.z);
	}
	public static void loadGenericObject(GameObject gObject) {
		// Transform properties return structs, so each component is changed on a copy and assigned
		// back; rotation goes through Euler angles to match how it was saved.
		Vector3 posicion = gObject.transform.position;
		posicion.x = Float();
		gObject.transform.position = posicion;
		posicion = gObject.transform.position;
		posicion.y = Float();
		gObject.transform.position = posicion;
		posicion = gObject.transform.position;
		posicion.z = Float();
		gObject.transform.position = posicion;
		Quaternion rotacion = gObject.transform.localRotation;
		Vector3 angulos = rotacion.eulerAngles;
		angulos.x = Float();
		rotacion.eulerAngles = angulos;
		gObject.transform.localRotation = rotacion;
		rotacion = gObject.transform.localRotation;
		angulos = rotacion.eulerAngles;
		angulos.y = Float();
		rotacion.eulerAngles = angulos;
		gObject.transform.localRotation = rotacion;
		rotacion = gObject.transform.localRotation;
		angulos = rotacion.eulerAngles;
		angulos.z = Float();
		rotacion.eulerAngles = angulos;
		gObject.transform.localRotation = rotacion;
		Vector3 escala = gObject.transform.localScale;
		escala.x = Float();
		gObject.transform.localScale = escala;
		escala = gObject.transform.localScale;
		escala.y = Float();
		gObject.transform.localScale = escala;
		escala = gObject.transform.localScale;
		escala.z = Float();
		gObject.transform.localScale = escala;
	}
    public static void Save(string nombreArchivo) {
		// Starting from empty queues and a zero offset keeps every recorded offset relative to the
		// start of this save's .dat.
		registroDatos.Clear();
		matrizDatos.Clear();
		indice = 0;//reinicia dato
		GameObject[] gObjectlist = null;//auxiliar objeto
		foreach (var tag in Tags) {//bucle de tags
			gObjectlist = GameObject.FindGameObjectsWithTag(tag);//capturar objetos por tag
			foreach (var gObject in gObjectlist) {//bucle de objetos por tag
				guardar(gObject);//formatea los bytes
			}
		}
		guardar_archivo(nombreArchivo);//guarda archivo
    }
    public static void cargar(GameObject gObject, int ind) {
		// The line two after the marker holds this object's byte offset; its text lines begin at
		// ind + 3.
		indice = UnityScript.Lang.UnityBuiltins.parseInt(Registro[ind+2]);//captura indice
		indiceTexto = ind+3;//captura indice de texto
		iTexto = 0;
		var saveLoad = gObject.GetComponent<customSaveLoad>();
		if (saveLoad != null) {
				saveLoad.customLoad(gObject);
		} else {
			loadGenericObject(gObject);
		}
		gObject.name = gObject.name.Replace("(Clone)", string.Empty);
	}
    public static void Load(string nombreArchivo) {
		cargar_archivo(nombreArchivo);
		//BusquedaDestroy
		GameObject[] gObjectlist = null;//auxiliar objeto
		foreach (var tag in Tags) {//bucle de tags
			gObjectlist = GameObject.FindGameObjectsWithTag(tag);//capturar objetos por tag
			foreach (var gObject in gObjectlist) {//bucle de objetos por tag
				// Unity destroys these at the end of the frame; the copies instantiated below are
				// not in these lists, so they remain.
				Destroy(gObject);//destruye el objeto
			}
		}
		//fin de busqueda
		int i = 0;
		//busqueda instanciada
		foreach (var busqueda in Registro) {
			// Any line equal to the marker plus "GameObject" starts an object record, and i is its
			// index.
			if (busqueda == Marcador+"GameObject") {
				cargar(Instantiate(Resources.Load(Registro[i+1], typeof(GameObject))) as GameObject, i);
			}
			i++;
		}//fin de busqueda
		// Leaves the shared cursor at zero so the next keyed write or save starts from the
		// beginning.
		indice = 0;
    }
	public static void quickSave() {
		Save("DatosObjetosGuardados");
	}
	public static void quickLoad() {
		Load("DatosObjetosGuardados");
	}
	/// <summary>
	/// The base hooks do nothing, so an object whose component doesn't override them stores only
	/// its three header lines.
	/// </summary>
	public virtual void customSave() {
	}
	public virtual void customLoad(GameObject gObject) {
	}
	public virtual void Main() {
	}
}
