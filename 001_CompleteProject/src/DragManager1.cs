/*
 * Lets a slot's item be dragged while the inventory is in the backpack state. Starting a drag
 * copies the slot into the shared DragInfo1 and empties that slot in JugadorBD2. The drag image
 * then follows the mouse, and ending the drag writes DragInfo1 back into the source slot. Unity
 * runs drop handlers before end-drag, so a target that zeroes DragInfo1 leaves the source empty.
 * PoderCerrarInv is held false during the drag so the inventory cannot close.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragManager1 : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

	/// <summary>
	/// Static, so all slots share one drag image; each instance's Start reassigns it and hides it.
	/// </summary>
	public static GameObject itemBeingDragged;

	private ProceduralSlots uiInv;
	private JugadorBD2 jugadorBD;
	private InventarioManager inv;
	private SlotInfo slotAct;

	private DragInfo1 draginfo;

	GameObject scriptContainer;

	void Start()
	{

		scriptContainer = GameObject.FindGameObjectWithTag("Scripts");
		uiInv = scriptContainer.GetComponent<ProceduralSlots>();
		jugadorBD = scriptContainer.GetComponent<JugadorBD2>();
		inv = scriptContainer.GetComponent<InventarioManager>();
		draginfo = uiInv.itemBeingDrag;

		itemBeingDragged = draginfo.gameObject;
		itemBeingDragged.SetActive (false);
	}


	public void OnBeginDrag(PointerEventData eventData)
	{

		if (inv.estado == InventarioManager.State.Mochila) {

			slotAct = transform.parent.GetComponent<SlotInfo> ();

			// tipoInv 0 means the main list objetos; any other value uses objetosMochila.
			if (slotAct.tipoInv == 0) {


				draginfo.ItemID = slotAct.ItemID;
				draginfo.numSlotTemp = slotAct.numSlot;
				draginfo.numInvTemp = slotAct.tipoInv;
				draginfo.cantidadStack = slotAct.cantidadStack;

				jugadorBD.objetos [slotAct.numSlot].iD = 0;
				jugadorBD.objetos [slotAct.numSlot].cantidadSlot = 0;


				itemBeingDragged.SetActive (true);
				itemBeingDragged.GetComponent<CanvasGroup> ().blocksRaycasts = false;

			} else {

				draginfo.ItemID = slotAct.ItemID;
				draginfo.numSlotTemp = slotAct.numSlot;
				draginfo.numInvTemp = slotAct.tipoInv;
				draginfo.cantidadStack = slotAct.cantidadStack;

				jugadorBD.objetosMochila [slotAct.numSlot].iD = 0;
				jugadorBD.objetosMochila [slotAct.numSlot].cantidadSlot = 0;


				itemBeingDragged.SetActive (true);
				itemBeingDragged.GetComponent<CanvasGroup> ().blocksRaycasts = false;

			}

		}
	}

	public void OnDrag(PointerEventData eventData)
	{

		if (inv.estado == InventarioManager.State.Mochila) {

			itemBeingDragged.transform.position = Input.mousePosition;

		}

		inv.PoderCerrarInv = false;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		

		if (inv.estado == InventarioManager.State.Mochila) {
			
			// slotAct comes from the matching OnBeginDrag. If no drop target took the item,
			// DragInfo1 still holds it, so this puts it back where it started.
			if (slotAct.tipoInv == 0) {

				jugadorBD.objetos [slotAct.numSlot].iD = draginfo.ItemID;
				jugadorBD.objetos [slotAct.numSlot].cantidadSlot = draginfo.cantidadStack;

				draginfo.ItemID = 0;
				draginfo.cantidadStack = 0;

			} else if (slotAct.tipoInv == 1) {

				jugadorBD.objetosMochila [slotAct.numSlot].iD = draginfo.ItemID;
				jugadorBD.objetosMochila [slotAct.numSlot].cantidadSlot = draginfo.cantidadStack;


				draginfo.ItemID = 0;
				draginfo.cantidadStack = 0;

			}

			itemBeingDragged.SetActive (false);
			itemBeingDragged.GetComponent<CanvasGroup> ().blocksRaycasts = true;

			inv.PoderCerrarInv = true;

		}
	}

}
