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
			FileStream archivo = new FileStream(Application.dataPath + "/Saves/DatosGuardadosCof.dat",FileMode.Create,FileAccess.Write);

			List<Items> ar = new List<Items> ();

			for (int i = 0; i < Item.Count; i++) 
			{
				Items arraCiu = new Items ();
				arraCiu.Nombre = Item[i].Nombre;
				arraCiu.Slots = Item[i].Slots;
				for (int y = 0; y < Item[i].Slots.Length; y++) 
				{
					arraCiu.Slots[y].Cantidad = Item[i].Slots[y].Cantidad;
					arraCiu.Slots[y].Id = Item[i].Slots[y].Id;
				}
				ar.Add(arraCiu);
			}
				bf.Serialize(archivo, ar);
			Debug.Log (ar);
			archivo.Close();
		}
	}
	
	public void Cargar()
	{
		if(File.Exists (Application.dataPath + "/Saves/DatosGuardadosCof.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new TiposGuardados (typeof(List<Items>), typeof(Items), typeof(ItemSlots));
			using FileStream archivo = File.Open(Application.dataPath + "/Saves/DatosGuardadosCof.dat",FileMode.Open);

			List<Items> ar = (List<Items>) bf.Deserialize (archivo);

			for (int i = 0; i < Item2.Count && i < ar.Count; i++) 
			{
				for (int y = 0; y < Item2[i].Slots.Length && y < ar[i].Slots.Length; y++) 
				{
					Item2[i].Slots[y].Cantidad = ar[i].Slots[y].Cantidad;
					Item2[i].Slots[y].Id = ar[i].Slots[y].Id;
				}
			}
			
			Debug.Log ("Cargado");
			archivo.Close();
		}
	}
}
public class Test02 : MonoBehaviour
{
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
