/*
 * Locks and hides the cursor at start. The Tecla key toggles both the lock and the visibility. The
 * cursor is freed whenever the inventory's backpack flag is set or Escape is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class BloquearCursor : MonoBehaviour {
	
	private InventarioManager Inv;

	[Header ("Bloquea y oculta el cursor")]
	public string Tecla = "c";


	void Start () {
		Inv = GetComponent<InventarioManager>();
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
	}

	void Update () {
		if(Input.GetKeyDown (Tecla)){
			if(Cursor.lockState != CursorLockMode.Locked){
				Cursor.lockState = CursorLockMode.Locked;
			}else{
				Cursor.lockState = CursorLockMode.None;
			}
			Cursor.visible = !Cursor.visible;
		}

		// This check runs after the toggle, so it overrides the toggle in the same frame.
		if(Inv.mochilaTrigger || Input.GetKeyDown("escape")){
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
		}
	}
}
