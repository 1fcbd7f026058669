/*
 * Cooks with the chest inventory on the same object: while slots 0 and 1 hold ids 19 and 25 in
 * either order, a counter runs; past Tiempo, one of each is used and slot 2 gains one of id 26. An
 * optional fire is shown while this runs.
 */
using UnityEngine;

public class Cocinar : MonoBehaviour {

	InventarioCofre Inv;

	public float Tiempo;
	public float Contador;

	public bool Cocinado;

	public GameObject Fuego;

	// Use this for initialization
	void Start () {

		Inv = this.GetComponent<InventarioCofre> ();

	}

	// Update is called once per frame
	void FixedUpdate () { // Son 3 los itemsglobales. 19 = carneCruda 25 = Sal 26 = CarneSal

		// Contador grows by one per FixedUpdate, so Tiempo counts physics steps: with Tiempo 50,
		// the check passes on the step after Contador reaches 51.
		if (Contador > Tiempo) {

			Cocinado = true;
			Inv.objetosCofre [0].cantidadSlot--;
			Inv.objetosCofre [1].cantidadSlot--;
			Inv.objetosCofre [2].cantidadSlot++;
			Inv.objetosCofre [2].iD = 26;
			Contador = 0;
		} else {
			
			Cocinado = false;			

		}

		if (Cocinado == false && Inv.objetosCofre [0].iD == 19 && Inv.objetosCofre [0].cantidadSlot >= 1 && Inv.objetosCofre [1].iD == 25 && Inv.objetosCofre [1].cantidadSlot >= 1 ||

		    Inv.objetosCofre [0].iD == 25 && Inv.objetosCofre [0].cantidadSlot >= 1 && Inv.objetosCofre [1].iD == 19 && Inv.objetosCofre [1].cantidadSlot >= 1) {

			Contador ++;

			if (Fuego != null) {
				Fuego.gameObject.SetActive (true);
			}

		} else if (Fuego != null) { // Si el fuego existe
			
			// The fire is turned off only when slot 0 or 1 has id 0, not merely when their counts
			// fall below one.
			if (Inv.objetosCofre [0].iD == 0 || Inv.objetosCofre [1].iD == 0) {
			
				Fuego.gameObject.SetActive (false);
			}

		}



	}

}
