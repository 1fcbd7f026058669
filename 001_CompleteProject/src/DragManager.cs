/*
 * Lets the player drag an item out of a chest slot while the inventory state is Mochila. Begin
 * moves the slot's ID, slot number, inventory type and stack into the shared DragInfo on
 * Drag/DragImage and empties both the InvCofre entry and the slot. During the drag the image
 * follows the mouse. End writes the held values back into the same slot and clears the DragInfo.
 * The inventory manager comes from the object tagged Scripts, and InvCofre must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragManager : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public GameObject itemBeingDragged;
    InventarioManager inv;

    SlotCofreInfo slotAct;
    public DragInfo draginfo;

    GameObject scriptContainer;

    public InventarioCofre InvCofre;

    // Start is called before the first frame update
    void Start()
    {
        scriptContainer = GameObject.FindGameObjectWithTag("Scripts");
        inv = scriptContainer.GetComponent<InventarioManager>();

        itemBeingDragged = GameObject.Find("Drag/DragImage");
        draginfo = GameObject.Find("Drag/DragImage").GetComponent<DragInfo>();
    }
    public void OnBeginDrag (PointerEventData eventData) //Iniciar
    {
        if (inv.estado == InventarioManager.State.Mochila)
        {
            // slotAct is kept so OnEndDrag restores the same slot the drag began from.
            slotAct = this.transform.parent.GetComponent<SlotCofreInfo>();

            if(slotAct.tipoInv == 2)
            {
                draginfo.ItemID = slotAct.ItemID;
                draginfo.numSlotTemp = slotAct.SlotID;
                draginfo.numInvTemp = slotAct.tipoInv;
                draginfo.cantidadStack = slotAct.ItemStack;

                // The chest entry must be cleared too, because InventarioCofre.Update copies
                // entries into the slots every frame and would otherwise show the item again.
                InvCofre.objetosCofre[slotAct.SlotID].iD = 0; 
                InvCofre.objetosCofre[slotAct.SlotID].cantidadSlot = 0;


                slotAct.ItemID = 0;
                slotAct.ItemStack = 0;


            }
                            draginfo.GetComponent<Image>().enabled = true;
                // Turning off raycast blocking on the drag image lets pointer events reach
                // whatever lies under it.
                itemBeingDragged.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
    }
    public void OnDrag (PointerEventData eventData)//Arrastrar
    {
        if (inv.estado == InventarioManager.State.Mochila)
            {
            itemBeingDragged.transform.position = Input.mousePosition;
            }
        // Closing is blocked on every drag call, in any state; only OnEndDrag in Mochila turns it
        // back on.
        inv.PoderCerrarInv = false;
    }
    public void OnEndDrag (PointerEventData eventData)//Terminar
    {
        if (inv.estado == InventarioManager.State.Mochila)
        {
            if (slotAct.tipoInv == 2)
            {
                InvCofre.objetosCofre[slotAct.SlotID].iD = draginfo.ItemID;
                InvCofre.objetosCofre[slotAct.SlotID].cantidadSlot = draginfo.cantidadStack;

                slotAct.ItemID = draginfo.ItemID;
                slotAct.ItemStack = draginfo.cantidadStack;

                draginfo.ItemID = 0;
                draginfo.cantidadStack = 0;


            }

            //Return item to Slot
            draginfo.GetComponent<Image>().enabled = false;
            itemBeingDragged.GetComponent<CanvasGroup>().blocksRaycasts = true;
            inv.PoderCerrarInv = true;
        }
    }


}
