/*
 * Saves the player's inventory and backpack slots to a binary file in the Saves folder and
 * restores them from it. At Start it caches the JugadorBD2 on the same object and loads straight
 * away. After that, each frame it saves on F2 and loads on F3. Both lists go into one file as two
 * serialized lists, inventory first, and loading must read them back in that same order.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections.Generic;
public class GuardaInventario : MonoBehaviour 
{

	/// <summary>
	/// Cached in Start, and both Guardar and Cargar dereference it, so neither can run before
	/// Start.
	/// </summary>
	JugadorBD2 jugadorBD;

	void Start () 
	{
		jugadorBD = GetComponent<JugadorBD2> ();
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
			BinaryFormatter bf = new BinaryFormatter();
			// FileMode.Create truncates any earlier file, so each save replaces the previous one
			// instead of appending to it.
			FileStream archivo = new FileStream(Application.dataPath + "/Saves/DatosInventario.dat",FileMode.Create,FileAccess.Write);

			List<PaR> PaRInv = new List<PaR> ();
			List<PaR> PaRMoch = new List<PaR> ();

			for (int i = 0; i < jugadorBD.objetos.Count; i++) 
			{
				// Each PaR has fields for both lists, but only the inventory pair is filled here,
				// so the backpack pair stays 0.
				PaR PaRadd = new PaR ();
				PaRadd.iDEnInventario = jugadorBD.objetos[i].iD;
				PaRadd.cantidadSlotEnInventario = jugadorBD.objetos[i].cantidadSlot;
				PaRInv.Add(PaRadd);
			}
			for (int i = 0; i < jugadorBD.objetosMochila.Count; i++) 
			{
				PaR PaRadd = new PaR ();
				PaRadd.iDEnMochila = jugadorBD.objetosMochila[i].iD;
				PaRadd.cantidadSlotEnMochila = jugadorBD.objetosMochila[i].cantidadSlot;
				PaRMoch.Add(PaRadd);
			}

			bf.Serialize(archivo, PaRInv);
			bf.Serialize(archivo, PaRMoch);
			Debug.Log ("Guardado Inventario");
			archivo.Close();
		}
	}
	
	public void Cargar()
	{
		if(File.Exists (Application.dataPath + "/Saves/DatosInventario.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new TiposGuardados (typeof(List<PaR>), typeof(PaR));
			using FileStream archivo = File.Open(Application.dataPath + "/Saves/DatosInventario.dat",FileMode.Open);

		
			List<PaR> PaRInv = (List<PaR>) bf.Deserialize (archivo);
			List<PaR> PaRMoch = (List<PaR>) bf.Deserialize (archivo);

			// Only the overlap is copied. With 10 inventory slots and 8 saved entries, slots 8 and
			// 9 keep their current values.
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
			Debug.Log ("Cargado Inventario");
			archivo.Close();
		}
	}
	[System.Serializable]
	class PaR
	{
		public int iDEnInventario;
		public int cantidadSlotEnInventario;
		public int iDEnMochila;
		public int cantidadSlotEnMochila;
	}
}
