/*
 * Holds the player's inventory as two lists of (iD, count) entries: objetos for the hotbar and
 * objetosMochila for the backpack, where iD 0 marks an empty slot. InventarioManager reads and
 * writes both lists by slot index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JugadorBD2 : MonoBehaviour
{
    [SerializeField]
    [HideInInspector]
    public List<ObjetosEnInventario> objetos = new List<ObjetosEnInventario>();

    [SerializeField]
    [HideInInspector]
    public List<ObjetosEnMochila> objetosMochila = new List<ObjetosEnMochila>();

	[System.Serializable]
	public class ObjetosEnInventario
	{
		public int iD; 
		public int cantidadSlot;
	}

	[System.Serializable]
	public class ObjetosEnMochila
	{
		public int iD;
		public int cantidadSlot;
	}
	
	void Start()
	{
		ProceduralSlots slot = GetComponent<ProceduralSlots>();
        ListCapacity(slot);
		ListCapacityMochila(slot);
	}

	void Update () 
	{

	}

	void ListCapacity(ProceduralSlots slots) //este metodo agrega la cantidad de slots creados a la lista de objetos
	{
		for(int i = 0; i < slots.cantidadDeSlots; i++)
		{
			objetos.Add(new ObjetosEnInventario());
		}
	}

	void ListCapacityMochila(ProceduralSlots slots)
	{
		// One entry per backpack cell, filasMochila × columnasMochila; for example 3 × 4 gives 12
		// entries, matching the UI slots that are filled by index.
		for(int i = 0; i < (slots.filasMochila * slots.columnasMochila); i++)
		{
			objetosMochila.Add(new ObjetosEnMochila());
		}
	}
}
