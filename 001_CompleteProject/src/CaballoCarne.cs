/*
 * Fills the first slot of a chest inventory with a random amount of one item id, and removes an
 * object after a minute or soon after that slot empties.
 */
using UnityEngine;

public class CaballoCarne : MonoBehaviour {

	public InventarioCofre Inv;

	public GameObject ObjetoADestruir;

	public int Min;
	public int Max;

	public int Identidad;

	// Use this for initialization
	void Start () {

		Destroy (ObjetoADestruir, 60f);

		// Unity's integer Random.Range excludes Max: Min 2 and Max 5 give 2, 3 or 4.
		int NumeroR = Random.Range (Min, Max);

		Inv.objetosCofre [0].cantidadSlot = NumeroR;

		Inv.objetosCofre [0].iD = Identidad;
	

	}

	void Update(){

		if (Inv.objetosCofre [0].cantidadSlot == 0) {

				Destroy (ObjetoADestruir, 2f);
		}

	}

}
