/*
 * Holds serializable chest data in public lists: positions, chest objects, flat item records, and
 * per-chest slot lists. The slot lists come in a constructor-built form and a plain field form.
 * Start and Update do nothing, so other components fill and read these lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class CofreDB : MonoBehaviour {

	public int CantidadDeCofres;
	[SerializeField]
	public List<Vector3> CofresEnDB = new List<Vector3>();
	[SerializeField]
	public List<GameObject>ObjCofresEnDB = new List<GameObject>();
	[SerializeField]
	public List<CofreClase> InvCofreDB = new List<CofreClase>();
	[System.Serializable]
	public class CofreClase{
		public int Cantidad;
		public int Id;
		public int CofrePos;
		public int CofreObj;

		public CofreClase(int newCantidad, int newId, int newCofrePos, int newCofreObj){
			Cantidad = newCantidad;
			Id = newId;
			CofrePos = newCofrePos;
			CofreObj = newCofreObj;
		}
	}
	[System.Serializable]
	public class CofreLista{
		[SerializeField]
		public List <Slots> Slot = new List<Slots>();
		
		public CofreLista(List <Slots> NewSlot){
			// Keeps the list passed in rather than a copy, so the caller's later changes show
			// here.
			Slot = NewSlot;
		}

		[System.Serializable]
		public class Slots{
			public int Cantidad;
			public int Id;

			public Slots(int NewCantidad, int NewId){
				Cantidad = NewCantidad;
				Id = NewId;
			}
		}
		}
	[System.Serializable]
	public class CofreListaDB{
		public List <SlotsDB> Slots;
	}
	[System.Serializable]
	public class SlotsDB{
		public int Id;
		public int Cantidad;
	}

	[SerializeField]
	public List<CofreLista> Cofres = new List<CofreLista>();


	[SerializeField]
	public List<CofreListaDB> CofresDB = new List<CofreListaDB>();

	
	// Use this for initialization
	void Start () {
	}


	// Update is called once per frame
	void Update () {
	
	}
}
