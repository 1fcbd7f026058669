/*
 * Draws one chest slot's icon and stack count and accepts items dropped on it. ItemID and
 * ItemStack are this slot's own copy, written into InvCofre.objetosCofre when a drop lands or when
 * the stack reaches zero. A drop is taken only into an empty slot. Afterwards DragInfo and any
 * DragInfo1 on Inventario/DragImage are zeroed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SlotCofreInfo : MonoBehaviour, IDropHandler{

	public GameObject itemBeingDrag;
	public DragInfo dragInfo;

	public Objetos Objeto;

	public InventarioCofre InvCofre;

	public int SlotID;

	public int tipoInv;

	public int ItemID;
	public int ItemStack;

	public GameObject Icono;
	public Text Stack;

	void Start(){

		itemBeingDrag = GameObject.Find ("Drag/DragImage");
		dragInfo = GameObject.Find ("Drag/DragImage").GetComponent<DragInfo>();

		dragInfo = itemBeingDrag.GetComponent<DragInfo>();
		Objeto = GameObject.Find ("Scripts").GetComponent<Objetos> ();

	}

	void Update(){

		// A count of 0 clears the id both here and in the chest, so an emptied stack also empties
		// the slot.
		if (ItemStack == 0) {

			ItemID = 0;

			InvCofre.objetosCofre [SlotID].iD = 0;

			Icono.GetComponent<Image>().enabled = false;
			Stack.GetComponent<Text> ().enabled = false;

		}

		if (ItemID != 0) {

			Icono.GetComponent<Image> ().enabled = true;
			Icono.GetComponent<Image> ().sprite = Objeto.objeto [ItemID].icono;

			if (ItemStack > 0) {

				Stack.GetComponent<Text> ().enabled = true;
				Stack.GetComponent<Text> ().text = ItemStack.ToString();

			} else {
				
				Stack.GetComponent<Text> ().enabled = false;
			}

		} else {

			Icono.GetComponent<Image> ().enabled = false;
			Stack.GetComponent<Text> ().enabled = false;

		}

	}

	public void OnDrop (PointerEventData eventData)
	{
		// The drop is accepted unless it comes from a slot with the same number in the same
		// inventory type, such as an item dropped back on itself.
		if (ItemID == 0) {
			if (dragInfo.numSlotTemp != SlotID) {

				ItemID = dragInfo.ItemID;
				ItemStack = dragInfo.cantidadStack;

				InvCofre.objetosCofre [SlotID].iD = dragInfo.ItemID;
				InvCofre.objetosCofre [SlotID].cantidadSlot = dragInfo.cantidadStack;

				dragInfo.ItemID = 0;
				dragInfo.cantidadStack = 0;

			} else if (dragInfo.numInvTemp != tipoInv) {


				ItemID = dragInfo.ItemID;
				ItemStack = dragInfo.cantidadStack;

				InvCofre.objetosCofre [SlotID].iD = dragInfo.ItemID;
				InvCofre.objetosCofre [SlotID].cantidadSlot = dragInfo.cantidadStack;

				dragInfo.ItemID = 0;
				dragInfo.cantidadStack = 0;

			}

			if (GameObject.Find ("Inventario/DragImage") != null) {

				GameObject.Find ("Inventario/DragImage").GetComponent<DragInfo1> ().ItemID = 0;
				GameObject.Find ("Inventario/DragImage").GetComponent<DragInfo1> ().cantidadStack = 0;


			}

		}

	}

}
