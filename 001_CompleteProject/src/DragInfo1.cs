/*
 * Carries the dragged item's id, stack count, origin slot and list.
 */
using UnityEngine;

public class DragInfo1 : MonoBehaviour {

	public int ItemID;

	public int numSlotTemp;
	public int numInvTemp;

	public int cantidadStack;

}
