/*
 * Arrow buttons step the inventory's selected slot up or down, kept within 0 to 8.
 */
using UnityEngine;


public class SelSlotFlecha : MonoBehaviour 
{
	public InventarioManager Inv;


	public void FlechaMas ()
	{
		if (Inv.numSlot < 8) {
			Inv.numSlot ++;
		} 
	}

	public void FlechaMenos ()
	{
		if (Inv.numSlot > 0)
		{
			Inv.numSlot --;
		} 
	}

}
