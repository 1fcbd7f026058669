/*
 * Gathers the game state from sibling components into one binary save file and restores it:
 * inventory and backpack slots, crafting credits, the three status bar fills, player position,
 * graphics quality, chest entries and pistol ammo. Start caches each component and then loads, and
 * Update saves on F2 and loads on F3. Guardar serializes eight objects one after another into the
 * same stream. Cargar must deserialize them in exactly that order and count, because each read
 * continues where the previous one stopped.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine.UI;
using System.Collections.Generic;

public class GuardarDatos : MonoBehaviour 
{
	/// <summary>
	/// Sibling components cached in Start; the pistol's Shoot component is instead found by a fixed
	/// hierarchy path.
	/// </summary>
	JugadorBD2 jugadorBD;
	Craftear craft;
	ControlEstadoSurpevivencia ControlPJEstado;
	PosicionDelJugador PosPJ;
	CambiarCalidad CalidadGrafica;
	Shoot ScriptPistola;


	/// <summary>
	/// Chests to write on the next save. The list is emptied at Start, so only entries added after
	/// that are saved.
	/// </summary>
	[SerializeField]
	public List<DatosCofre> CofresAGuardar = new List<DatosCofre>();
	/// <summary>
	/// Rebuilt from the file on each load, and cleared first so a second load does not append
	/// duplicates.
	/// </summary>
	[SerializeField]
	public List<DatosCofre> CofresCargados = new List<DatosCofre>();

	void Start () 
	{
		CofresAGuardar.Clear ();
		jugadorBD = GetComponent<JugadorBD2> ();
		craft = GetComponent<Craftear> ();
		ControlPJEstado = GetComponent<ControlEstadoSurpevivencia> ();
		PosPJ = GetComponent<PosicionDelJugador> ();
		CalidadGrafica = GetComponent<CambiarCalidad>();
		// GameObject.Find returns null if any object on this path is missing or inactive, and
		// GetComponent on that null then throws.
		ScriptPistola = GameObject.Find ("FPSController/FirstPersonCharacter/PistolaM9/PorDondeSaleLaBala").GetComponent<Shoot>();
		// Must come after the lookups above, because Cargar writes into every cached component.
		Cargar ();
	}

	void Update () 
	{
		//guardar con F2, cargar con F3
		if (Input.GetKeyDown ("f2"))
		{
			Guardar ();
		}
		if (Input.GetKeyDown("f3"))
		{
			Cargar ();
		}
	}
	public void Guardar()
	{
		if(!Directory.Exists (Application.dataPath + "/Saves"))
		{
			Directory.CreateDirectory(Application.dataPath + "/Saves");
		}
		if (Directory.Exists (Application.dataPath + "/Saves"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			// FileMode.Create truncates the previous save, so a save replaces the old file rather
			// than appending to it.
			FileStream archivo = new FileStream(Application.dataPath + "/Saves/DatosGuardados.dat",FileMode.Create,FileAccess.Write);


			// DatosAGuardar works as a bag of fields: each instance fills only its own group and
			// leaves the rest at 0.
			List<DatosAGuardar> PaRInv = new List<DatosAGuardar> ();
			List<DatosAGuardar> PaRMoch = new List<DatosAGuardar> ();
			DatosAGuardar CraftCredits = new DatosAGuardar ();
			DatosAGuardar BarrasStatus = new DatosAGuardar ();
			DatosAGuardar PosJugador = new DatosAGuardar ();
			DatosAGuardar Graficos = new DatosAGuardar ();
			List<DatosCofre> ListaCofres = new List<DatosCofre> ();
			DatosAGuardar MunicionGuardada = new DatosAGuardar ();
			for (int i = 0; i < jugadorBD.objetos.Count; i++) 
			{
				DatosAGuardar PaRadd = new DatosAGuardar ();
				PaRadd.iDEnInventario = jugadorBD.objetos[i].iD;
				PaRadd.cantidadSlotEnInventario = jugadorBD.objetos[i].cantidadSlot;
				PaRInv.Add(PaRadd);
			}
			for (int i = 0; i < jugadorBD.objetosMochila.Count; i++) 
			{
				DatosAGuardar PaRadd = new DatosAGuardar ();
				PaRadd.iDEnMochila = jugadorBD.objetosMochila[i].iD;
				PaRadd.cantidadSlotEnMochila = jugadorBD.objetosMochila[i].cantidadSlot;
				PaRMoch.Add(PaRadd);
			}
			for (int i = 0; i < CofresAGuardar.Count; i++) 
			{
				DatosCofre Rep = new DatosCofre ();
				Rep.NombreCofre = CofresAGuardar[i].NombreCofre;
				for (int y = 0; y < CofresAGuardar[0].Slots.Length; y++) 
				{
					Rep.Slots = CofresAGuardar[i].Slots;
				}
				ListaCofres.Add (Rep);
			}

			// Status bars are saved as each bar Image's fillAmount, a value from 0 to 1.
			CraftCredits.Creditos = craft.Creditos;
			BarrasStatus.PS = ControlPJEstado.PS_BAR.GetComponent<Image> ().fillAmount;
			BarrasStatus.SE = ControlPJEstado.SE_BAR.GetComponent<Image> ().fillAmount;
			BarrasStatus.HA = ControlPJEstado.HA_BAR.GetComponent<Image> ().fillAmount;
			// Position is read from the fields PosicionDelJugador refreshes in its Update, so it
			// can be up to one frame old.
			PosJugador.JugadorPosX = PosPJ.JugadorPosiX;
			PosJugador.JugadorPosY = PosPJ.JugadorPosiY;
			PosJugador.JugadorPosZ = PosPJ.JugadorPosiZ;
			Graficos.CalidadGraficaActual = CalidadGrafica.GraficosActual;
			MunicionGuardada.Municion = ScriptPistola.Municion;
			MunicionGuardada.Cargadores = ScriptPistola.Cargadores;

			// This write order is the file format. Changing it or adding an object needs the same
			// change in Cargar.
			bf.Serialize(archivo, PaRInv);
			bf.Serialize(archivo, PaRMoch);
			bf.Serialize(archivo, CraftCredits);
			bf.Serialize(archivo, BarrasStatus);
			bf.Serialize(archivo, PosJugador);
			bf.Serialize(archivo, Graficos);
			bf.Serialize(archivo, ListaCofres);
			bf.Serialize(archivo, MunicionGuardada);
			Debug.Log ("Guardado");
			archivo.Close();
		}
	}
	
	public void Cargar()
	{
		if(File.Exists (Application.dataPath + "/Saves/DatosGuardados.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			// The binder receives every type that occurs in the file, including DatosCofreSlot,
			// the element type of the nested slot arrays.
			bf.Binder = new TiposGuardados (typeof(List<DatosAGuardar>), typeof(DatosAGuardar), typeof(List<DatosCofre>), typeof(DatosCofre), typeof(DatosCofreSlot));
			using FileStream archivo = File.Open(Application.dataPath + "/Saves/DatosGuardados.dat",FileMode.Open);

			// All eight objects are read before anything is applied. A truncated or mismatched
			// file therefore throws here and leaves the game state untouched.
			List<DatosAGuardar> PaRInv = (List<DatosAGuardar>) bf.Deserialize (archivo);
			List<DatosAGuardar> PaRMoch = (List<DatosAGuardar>) bf.Deserialize (archivo);
			DatosAGuardar CraftCredits = (DatosAGuardar) bf.Deserialize (archivo);
			DatosAGuardar BarrasStatus = (DatosAGuardar) bf.Deserialize (archivo);
			DatosAGuardar PosJugador = (DatosAGuardar) bf.Deserialize (archivo);
			DatosAGuardar Grafico = (DatosAGuardar) bf.Deserialize (archivo);
			List<DatosCofre> CofreAGuardar = (List<DatosCofre>) bf.Deserialize (archivo);
			DatosAGuardar MunicionGuardada = (DatosAGuardar) bf.Deserialize (archivo);
			

			// Only the overlap is restored. With 12 inventory slots and 10 saved entries, slots 0
			// to 9 are updated and slots 10 and 11 stay as they are.
			for (int i = 0; i < jugadorBD.objetos.Count && i < PaRInv.Count; i++) 
			{
				jugadorBD.objetos[i].iD = PaRInv[i].iDEnInventario;
				jugadorBD.objetos[i].cantidadSlot = PaRInv[i].cantidadSlotEnInventario;
			}
			for (int i = 0; i < jugadorBD.objetosMochila.Count && i < PaRMoch.Count; i++) 
			{
				jugadorBD.objetosMochila[i].iD = PaRMoch[i].iDEnMochila;
				jugadorBD.objetosMochila[i].cantidadSlot = PaRMoch[i].cantidadSlotEnMochila; 
			}
			CofresCargados.Clear ();
			for (int i = 0; i < CofreAGuardar.Count; i++) 
			{
				DatosCofre Rep = new DatosCofre ();
				Rep.NombreCofre = CofreAGuardar[i].NombreCofre;
				for (int y = 0; y < CofreAGuardar[0].Slots.Length; y++) 
				{
					Rep.Slots = CofreAGuardar[i].Slots;
				}
				CofresCargados.Add (Rep);
			}
			ScriptPistola.Municion = MunicionGuardada.Municion;
			ScriptPistola.Cargadores = MunicionGuardada.Cargadores;
			Debug.Log ("Cargado");
			archivo.Close();

			craft.Creditos = CraftCredits.Creditos;
			ControlPJEstado.PS_BAR.GetComponent<Image> ().fillAmount = BarrasStatus.PS;
			ControlPJEstado.SE_BAR.GetComponent<Image> ().fillAmount = BarrasStatus.SE;
			ControlPJEstado.HA_BAR.GetComponent<Image> ().fillAmount = BarrasStatus.HA;
			// The player is found by name on each load. If no active object has that name, Find
			// returns null and .transform throws.
			Transform PJ = GameObject.Find (PosPJ.NombreDelJugador).transform;
			// Setting both the cached fields and the transform keeps them consistent until
			// PosicionDelJugador's next Update reads the transform again.
			PosPJ.JugadorPosiX = PosJugador.JugadorPosX;
			PosPJ.JugadorPosiY = PosJugador.JugadorPosY;
			PosPJ.JugadorPosiZ = PosJugador.JugadorPosZ;
			PJ.transform.position = new Vector3(PosJugador.JugadorPosX,PosJugador.JugadorPosY,PosJugador.JugadorPosZ);
			CalidadGrafica.GraficosActual = Grafico.CalidadGraficaActual;

		}
	}
	[System.Serializable]
	class DatosAGuardar
	{
		public int iDEnInventario;
		public int cantidadSlotEnInventario;
		public int iDEnMochila;
		public int cantidadSlotEnMochila;
		public int Creditos;
		public float PS;
		public float SE;
		public float HA;
		public float JugadorPosX;
		public float JugadorPosY;
		public float JugadorPosZ;
		public int CalidadGraficaActual;
		public int Municion, Cargadores;
	}
	/// <summary>
	/// Public so other classes can hold chest entries; Test02 keeps a list of them.
	/// </summary>
	[System.Serializable]
	public class DatosCofre
	{
		public string NombreCofre;
		public DatosCofreSlot[] Slots;
	}
	[System.Serializable]
	public class DatosCofreSlot
	{
		public int Cantidad;
		public int Id;
	}

}
