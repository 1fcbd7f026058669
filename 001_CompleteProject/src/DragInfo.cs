/*
 * Mirrors the item being dragged onto this image. Each frame it copies the ID, stack, slot and
 * inventory values from the DragInfo1 on Inventario/DragImage, when that object exists, and shows
 * that ID's icon from Objeto. Shortly after start it raises the Drag canvas order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DragInfo : MonoBehaviour
{
    public int ItemID;
    public int numSlotTemp;
    public int numInvTemp;
    public int cantidadStack;

    public Objetos Objeto;


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(OrdenarCanvasDrag());
    }
    private IEnumerator OrdenarCanvasDrag()
    {
        // The 0.2 second wait runs once; order 1 draws the Drag canvas over canvases with lower
        // orders.
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("Drag").GetComponent<Canvas>().sortingOrder = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("Inventario/DragImage") != null)
        {
        ItemID = GameObject.Find("Inventario/DragImage").GetComponent<DragInfo1>().ItemID;
        cantidadStack = GameObject.Find("Inventario/DragImage").GetComponent<DragInfo1>().cantidadStack;
        numSlotTemp = GameObject.Find("Inventario/DragImage").GetComponent<DragInfo1>().numSlotTemp;
        numInvTemp = GameObject.Find("Inventario/DragImage").GetComponent<DragInfo1>().numInvTemp;
        }
        // ItemID indexes Objeto.objeto directly, so every ID used must be inside that list.
        GetComponent<Image>().sprite = Objeto.objeto[ItemID].icono;
    }
}
