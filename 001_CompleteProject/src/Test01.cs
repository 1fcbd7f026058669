/*
 * Writes the Item chest list to a binary file and reads it back into a second list, Item2, slot by
 * slot. Test02 is a bare component that holds chest entries in the GuardarDatos.DatosCofre format.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections.Generic;

public class Test01 : MonoBehaviour
{
	public Test02 DB;


	[SerializeField]
	public List<Items> Item = new List<Items>();
	[SerializeField]
	public List<Items> Item2 = new List<Items>();
	
	[System.Serializable]
	public class Items
	{
		
		public string Nombre;
		public ItemSlots[] Slots;
	}
	[System.Serializable]
	public class ItemSlots
	{
		public int Cantidad;
		public int Id;
	}
	
	

	void Start () 
	{

	}
	
	
	void Update () 
	{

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
			// FileMode.Create replaces any earlier chest file.
			FileStream archivo = new FileStream(Application.dataPath + "/Saves/DatosGuardadosCof.dat",FileMode.Create,FileAccess.Write);

			List<Items> cofres = new List<Items> ();

			for (int i = 0; i < Item.Count; i++) 
			{
				Items cofre = new Items ();
				cofre.Nombre = Item[i].Nombre;
				cofre.Slots = Item[i].Slots;
				for (int y = 0; y < Item[i].Slots.Length; y++) 
				{
					cofre.Slots[y].Cantidad = Item[i].Slots[y].Cantidad;
					cofre.Slots[y].Id = Item[i].Slots[y].Id;
				}
				cofres.Add(cofre);
			}
				bf.Serialize(archivo, cofres);
			Debug.Log (cofres);
			archivo.Close();
		}
	}
	
	public void Cargar()
	{
		if(File.Exists (Application.dataPath + "/Saves/DatosGuardadosCof.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			// The binder lists the list, chest and slot types, all three of which occur in the
			// file.
			bf.Binder = new TiposGuardados (typeof(List<Items>), typeof(Items), typeof(ItemSlots));
			using FileStream archivo = File.Open(Application.dataPath + "/Saves/DatosGuardadosCof.dat",FileMode.Open);

			List<Items> cofres = (List<Items>) bf.Deserialize (archivo);

			// Only existing Item2 entries are written to and nothing is added, so Item2 must
			// already hold chests with slot arrays.
			for (int i = 0; i < Item2.Count && i < cofres.Count; i++) 
			{
				// Both bounds are checked per chest. Loading a 3-slot save into a 5-slot chest
				// updates slots 0 to 2 only.
				for (int y = 0; y < Item2[i].Slots.Length && y < cofres[i].Slots.Length; y++) 
				{
					Item2[i].Slots[y].Cantidad = cofres[i].Slots[y].Cantidad;
					Item2[i].Slots[y].Id = cofres[i].Slots[y].Id;
				}
			}
			
			Debug.Log ("Cargado");
			archivo.Close();
		}
	}
}
public class Test02 : MonoBehaviour
{
	/// <summary>
	/// Chest entries in the same serializable format GuardarDatos saves, editable in the Inspector.
	/// </summary>
	[SerializeField]
	public List<GuardarDatos.DatosCofre> SlotsCube = new List<GuardarDatos.DatosCofre>();

	void Start () 
	{
	
	}

	public void Cargar()
	{
		
	}
	
	
	void Update () 
	{

	}
}
