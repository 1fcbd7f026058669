/*
 * Clears the chest save list in GuardarDatos, then asks every object tagged Cofre to save through
 * its InventarioCofre component.
 */
using UnityEngine;

public class EnviarMsgCof : MonoBehaviour {
	private GuardarDatos GD;

	// Use this for initialization
	void Start () {
		GD = gameObject.GetComponent<GuardarDatos>();
	}

	public void GuardarCofresInv(){
		GD.CofresAGuardar.Clear ();
		for (int i = 0; i < GameObject.FindGameObjectsWithTag("Cofre").Length; i++) {
			GameObject Obj = GameObject.FindGameObjectsWithTag("Cofre")[i];

			Obj.gameObject.GetComponent<InventarioCofre>().Guardar();
		}
	}
}
