using UnityEngine;
using UnityEngine.UI;

public class ComprarANpc : MonoBehaviour {

	public GameObject Actmenu;

	/// <summary>
	/// Runs every physics step while the player stays inside, so the menu reopens if it was closed
	/// meanwhile.
	/// </summary>
	void OnTriggerStay (Collider Other){
		if(Other.gameObject.tag == "Player"){
			Actmenu.gameObject.SetActive (true);
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
		}
	}
	/// <summary>
	/// The player leaving closes the menu and relocks the cursor.
	/// </summary>
	void OnTriggerExit (Collider Other) {
		if(Other.gameObject.tag == "Player"){
			Actmenu.gameObject.SetActive (false);
			Cursor.lockState = CursorLockMode.Locked;
			Cursor.visible = false;
		}
	}
}
