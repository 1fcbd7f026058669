/*
 * Saves this object's world position to its own binary file on F2, and restores it at Start and on
 * F3. The position is also kept in the public fields JugadorPosiX, JugadorPosiY and JugadorPosiZ.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class GuardarPosDelJugador : MonoBehaviour
{

	public float JugadorPosiX;
	public float JugadorPosiY;
	public float JugadorPosiZ;
	void Start () 
	{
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
			Debug.Log ("Guardada la posicion del jugador");
			// The fields are refreshed from the transform first, so the file gets the current
			// position rather than the last loaded one.
			JugadorPosiX = transform.position.x;
			JugadorPosiY = transform.position.y;
			JugadorPosiZ = transform.position.z;
			BinaryFormatter bf = new BinaryFormatter();
			FileStream archivo = new FileStream(Application.dataPath + "/Saves/DatosJugadorPos.dat",FileMode.Create,FileAccess.Write);
			
			PlayerData datos = new PlayerData ();
			datos.JugadorPosX = JugadorPosiX;
			datos.JugadorPosY = JugadorPosiY;
			datos.JugadorPosZ = JugadorPosiZ;
			bf.Serialize(archivo, datos);
			
			archivo.Close();
		}
	}
	
	public void Cargar()
	{
		Debug.Log ("Cargada la posicion del jugador");
		if(File.Exists (Application.dataPath + "/Saves/DatosJugadorPos.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			// Only PlayerData is passed to the binder, because it is the single type this file
			// holds.
			bf.Binder = new TiposGuardados (typeof(PlayerData));
			using FileStream archivo = File.Open(Application.dataPath + "/Saves/DatosJugadorPos.dat",FileMode.Open);

			// A read failure throws before any field or the transform changes.
			PlayerData datos = (PlayerData) bf.Deserialize (archivo);
			archivo.Close();
			JugadorPosiX = datos.JugadorPosX;
			JugadorPosiY = datos.JugadorPosY;
			JugadorPosiZ = datos.JugadorPosZ;
			// Setting position moves the object instantly, with no movement or collision in
			// between.
			transform.position = new Vector3(JugadorPosiX,JugadorPosiY,JugadorPosiZ);
		}
	}
	[System.Serializable]
	class PlayerData
	{
		public float JugadorPosX;
		public float JugadorPosY;
		public float JugadorPosZ;
	}
}
