using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Drop target for one inventory slot. tipoInv selects the list in JugadorBD2 (0 objetos, 1
/// objetosMochila) and numSlot indexes it. An iD of 0 marks an empty slot.
/// </summary>
public class SlotInfo : MonoBehaviour, IDropHandler {
	
	public int ItemID; //ID del slot donde suelta un item
	public int numSlot; //Slot Numero xx
	public int tipoInv; //0 Rapido 1 mochila
	public int cantidadStack; //Que contenga el stack correspondiente
	public bool canStack; //Bool para comparar si con los items equivalentes
	public JugadorBD2 jugadorBD; 
	public GameObject itemBeingDrag;
	public DragInfo1 dragInfo;
	public DragInfo dragInfo2;
	public InventarioManager inv;
	public ProceduralSlots uiInv;
	public Objetos Objeto;

	private GameObject contenedorScripts;


	void Start () {
		//Se obtiene la referencia.
		GameObject[] obj = GameObject.FindObjectsOfType<GameObject>();
		// If several objects carry InventarioManager, the last one found wins. If none does,
		// contenedorScripts stays null and the GetComponent calls below throw.
		foreach (GameObject o in obj){
			if (o.GetComponent<InventarioManager>()){
				contenedorScripts = o;
			}
		}
		//Obtencion de referencia de scripts
		dragInfo = itemBeingDrag.GetComponent<DragInfo1>(); //Figura hija
		// Find needs an active object at exactly this path, otherwise this line throws.
		dragInfo2 = GameObject.Find("Drag/DragImage").GetComponent<DragInfo>(); //Figura Padre
		jugadorBD = contenedorScripts.GetComponent<JugadorBD2>(); //Variable Jugador
		inv = contenedorScripts.GetComponent<InventarioManager>(); //Manager
		Objeto = contenedorScripts.GetComponent<Objetos>(); //Detalles Objeto
	}


	//Cuando Suelte el item en un slot
	public void OnDrop(PointerEventData eventData) {

		// Drops in any other inventory state are ignored, and the dragged item stays in the drag
		// record.
		if(inv.estado == InventarioManager.State.Mochila){ //Solo en Mochila

			//Inventario Jugador
			if(tipoInv == 0){ //Inventario interno

				if(jugadorBD.objetos[numSlot].iD == 0){ //Si el Slot esta libre pasar un Item
					// A drop back onto the same slot number only moves the item when it came from
					// the other inventory. Same slot in the same inventory changes nothing.
					if(dragInfo2.numSlotTemp != numSlot){ //Si no soltamos el item en el mismo slot
						
						//A la lista de jugador pasamos la info del objeto que hemos aguantado
						jugadorBD.objetos[numSlot].iD = dragInfo2.ItemID;
						jugadorBD.objetos[numSlot].cantidadSlot = dragInfo2.cantidadStack;

						//A la "etiqueta" del objeto que hemos estado aguantando lo dejamos libre
						dragInfo2.ItemID = 0;
						dragInfo2.cantidadStack = 0;

						dragInfo.ItemID = 0;
						dragInfo.cantidadStack = 0;

					}else if(dragInfo2.numInvTemp != tipoInv){

						//A la lista de jugador pasamos la info del objeto que hemos aguantado
						jugadorBD.objetos[numSlot].iD = dragInfo2.ItemID;
						jugadorBD.objetos[numSlot].cantidadSlot = dragInfo2.cantidadStack;

						//A la "etiqueta" del objeto que hemos estado aguantando lo dejamos libre
						dragInfo2.ItemID = 0;
						dragInfo2.cantidadStack = 0;

						dragInfo.ItemID = 0;
						dragInfo.cantidadStack = 0;
					}

				}else if(jugadorBD.objetos[numSlot].iD == dragInfo2.ItemID && jugadorBD.objetos[numSlot].cantidadSlot + dragInfo2.cantidadStack <= //Ya hay Objetos en ese slot
				         Objeto.objeto[dragInfo2.ItemID].maxStack){ //Si hay mas del mismo item pero comprobamos que quepan

					// Merge when the sum fits, e.g. maxStack 50, slot 30, dragged 15 gives 45 and
					// empties the drag. Objeto.objeto is indexed by ItemID, so every ID needs an
					// entry there.
					jugadorBD.objetos[numSlot].iD = dragInfo2.ItemID; //Asignamos el ID al slot
					jugadorBD.objetos[numSlot].cantidadSlot += dragInfo2.cantidadStack; //Sumamos el que hubiera en el slot + el arrastrado
					dragInfo2.ItemID = 0; //Limpiamos el slot de DragInfo2 asi no se duplica
					dragInfo2.cantidadStack = 0; //Limpiamos el slot correspondiente a la cantidad asi no se duplica

					dragInfo.ItemID = 0; //Idem de Dragdrop1
					dragInfo.cantidadStack = 0; //Idem de Dragdrop1


				}else if(jugadorBD.objetos[numSlot].iD == dragInfo2.ItemID && jugadorBD.objetos[numSlot].cantidadSlot + dragInfo2.cantidadStack > //Ya hay Objetos en ese slot
				         Objeto.objeto[dragInfo2.ItemID].maxStack){ //Si hay mas del mismo item pero no caben todos

					// Partial merge, e.g. maxStack 50, slot 40, dragged 25 gives DiferenciaAdd 10.
					// The slot becomes 50 and the drag keeps 15 along with its ItemID. A slot
					// holding a different item matches no branch, so nothing moves.
					int DiferenciaAdd = Objeto.objeto[dragInfo2.ItemID].maxStack - jugadorBD.objetos[numSlot].cantidadSlot; // Diferencia que nos cabe

					jugadorBD.objetos[numSlot].iD = dragInfo2.ItemID; //Asignamos el ID al slot
					jugadorBD.objetos[numSlot].cantidadSlot = Objeto.objeto[dragInfo2.ItemID].maxStack; //Lo llenamos hasta el maximo stack

					dragInfo.cantidadStack -= DiferenciaAdd; //Restamos la diferencia En la variable del objeto al que estamos aguantando para mostrar...
					dragInfo2.cantidadStack -= DiferenciaAdd; //Restamos la diferencia En la variable del objeto al que estamos aguantando para efecto-logico...

				}
			}else if(tipoInv == 1){ //Inventario mochila


				// Same rules as the quick inventory, applied to objetosMochila.
				if(jugadorBD.objetosMochila[numSlot].iD == 0){ //OK!
					if(dragInfo2.numSlotTemp != numSlot){

						jugadorBD.objetosMochila[numSlot].iD = dragInfo2.ItemID;
						jugadorBD.objetosMochila[numSlot].cantidadSlot = dragInfo2.cantidadStack;

						dragInfo2.ItemID = 0;
						dragInfo2.cantidadStack = 0;

						dragInfo.ItemID = 0;
						dragInfo.cantidadStack = 0;

					}else if(dragInfo2.numInvTemp != tipoInv){

						jugadorBD.objetosMochila[numSlot].iD = dragInfo2.ItemID;
						jugadorBD.objetosMochila[numSlot].cantidadSlot = dragInfo2.cantidadStack;

						dragInfo2.ItemID = 0;
						dragInfo2.cantidadStack = 0;

						dragInfo.ItemID = 0;
						dragInfo.cantidadStack = 0;
					}

				}else if(jugadorBD.objetosMochila[numSlot].iD == dragInfo2.ItemID && jugadorBD.objetosMochila[numSlot].cantidadSlot + dragInfo2.cantidadStack <=
				         Objeto.objeto[dragInfo2.ItemID].maxStack){

					jugadorBD.objetosMochila[numSlot].iD = dragInfo2.ItemID;
					jugadorBD.objetosMochila[numSlot].cantidadSlot += dragInfo2.cantidadStack;
					dragInfo2.ItemID = 0;
					dragInfo2.cantidadStack = 0;

					dragInfo.ItemID = 0;
					dragInfo.cantidadStack = 0;


				}else if(jugadorBD.objetosMochila[numSlot].iD == dragInfo2.ItemID && jugadorBD.objetosMochila[numSlot].cantidadSlot + dragInfo2.cantidadStack >
				         Objeto.objeto[dragInfo2.ItemID].maxStack){

					int DiferenciaAdd = Objeto.objeto[dragInfo2.ItemID].maxStack - jugadorBD.objetosMochila[numSlot].cantidadSlot; // Diferencia que nos cabe

					jugadorBD.objetosMochila[numSlot].iD = dragInfo2.ItemID; //Asignamos el ID al slot
					jugadorBD.objetosMochila[numSlot].cantidadSlot = Objeto.objeto[dragInfo2.ItemID].maxStack; //Lo llenamos hasta el maximo stack

					dragInfo.cantidadStack -= DiferenciaAdd; //Restamos la diferencia En la variable del objeto al que estamos aguantando para mostrar...
					dragInfo2.cantidadStack -= DiferenciaAdd; //Restamos la diferencia En la variable del objeto al que estamos aguantando para efecto-logico...

				}
			}
		}
	}
}
