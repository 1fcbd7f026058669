using UnityEngine;

/// <summary>
/// A tree that can be felled. It acts only while enabled, which ArbolCrecimiento does once the tree
/// has grown; hit down to 0 the tree is felled and gone.
/// </summary>
public class TalarArbol : MonoBehaviour {

	public int Salud = 5;

	void Update () {
		if (Salud <= 0) {
			Destroy (gameObject);
		}
	}
}
