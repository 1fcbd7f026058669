/*
 * Holds a chest's item entries and each frame copies each entry's id and count onto the
 * SlotCofreInfoJs of its slot object.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ObjetosEnCofre
{
	public int iD;
	public int cantidadSlot;
	public GameObject Slot;
}
[System.Serializable]
public class InvCof : MonoBehaviour {
	[SerializeField]
	public List <ObjetosEnCofre> objetosCofre;
	public GameObject SlotsContainer;
	
	public InvCof()
	{
		objetosCofre = new List<ObjetosEnCofre>();
	}

	// Use this for initialization
	void Start () {
		for(int i = 0; i < objetosCofre.Count; i++)
		{
			Debug.Log(objetosCofre.Count);
			// Entry i takes child i of SlotsContainer, so the container needs at least as many
			// children as entries.
			objetosCofre[i].Slot = SlotsContainer.gameObject.transform.GetChild(i).gameObject;
		}
		// Presets entry 1 to id 5 with 500 items, which needs two or more entries.
		objetosCofre[1].iD = 5;
		objetosCofre[1].cantidadSlot = 500;
	}
	
	// Update is called once per frame
	void Update () {
		for(int i = 0; i < objetosCofre.Count; i++)
		{
			objetosCofre[i].Slot.gameObject.GetComponent<SlotCofreInfoJs>().ItemID = objetosCofre[i].iD;
			objetosCofre[i].Slot.gameObject.GetComponent<SlotCofreInfoJs>().ItemStack = objetosCofre[i].cantidadSlot;
		}
	}
}
