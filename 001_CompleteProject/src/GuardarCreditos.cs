/*
 * Saves the crafting credit count from the Craftear component on the same object to its own binary
 * file. It loads at Start and on F3, and saves on F2.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class GuardarCreditos : MonoBehaviour 
{
	Craftear craft;

	void Start () 
	{
		craft = GetComponent<Craftear> ();
		Cargar ();
	}

	void Update () 
	{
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
			Debug.Log ("Guardado Creditos");
			BinaryFormatter bf = new BinaryFormatter();
			FileStream archivo = new FileStream(Application.dataPath + "/Saves/DatosCreditos.dat",FileMode.Create,FileAccess.Write);

			// Only the integer is written, wrapped in CreditosData; the Craftear component itself
			// is never serialized.
			CreditosData cre = new CreditosData ();
			cre.Creditos = craft.Creditos;
			bf.Serialize(archivo, cre);

			archivo.Close();
		}
	}
	
	public void Cargar()
	{
		Debug.Log ("Cargado Creditos");
		if(File.Exists (Application.dataPath + "/Saves/DatosCreditos.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			// The binder is built from CreditosData alone, the one type this file should contain.
			bf.Binder = new TiposGuardados (typeof(CreditosData));
			using FileStream archivo = File.Open(Application.dataPath + "/Saves/DatosCreditos.dat",FileMode.Open);

			// Any read or cast failure throws before the assignment below, so the credits stay
			// unchanged.
			CreditosData cre = (CreditosData) bf.Deserialize (archivo);
			archivo.Close();
			craft.Creditos = cre.Creditos;
		}
	}
	[System.Serializable]
	class CreditosData
	{
		public int Creditos;
	}
}
