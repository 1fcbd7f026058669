using UnityEngine;

/// <summary>
/// A rock that can be broken with the pickaxe; hit down to 0 it is broken and gone.
/// </summary>
public class PicarRoca : MonoBehaviour {

	public int Salud2 = 5;

	void Update () {
		if (Salud2 <= 0) {
			Destroy (gameObject);
		}
	}
}
