/*
 * Shows a menu and frees the cursor while the toggle from boton is on; once it is off, the menu
 * hides only when InventarioManager allows the inventory to close.
 */
using UnityEngine;

public class AbrirCofreInv : MonoBehaviour {

	public GameObject Actmenu;
	public bool EnTrigger;

	public bool ActDes;

	InventarioManager Inv;

	void Start(){

		Inv = GameObject.Find ("Scripts").GetComponent <InventarioManager> ();

	}

	public void boton(){

		ActDes = !ActDes;



	}


	void Update (){


		if (ActDes == true) {

			Actmenu.gameObject.SetActive (true);
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;

			Inv.mochilaTrigger = true;

		} else if (Inv.PoderCerrarInv == true) {
			
			Actmenu.gameObject.SetActive (false);
			Inv.mochilaTrigger = false;

		}

	}

}
