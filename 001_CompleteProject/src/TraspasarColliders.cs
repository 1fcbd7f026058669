/*
 * Sets its object to layer 0 while a collider with a listed name stays in the trigger, and to
 * layer 2 otherwise.
 */
using UnityEngine;

public class TraspasarColliders : MonoBehaviour
{
	public string[] Transforms;

	void OnTriggerStay (Collider other)
	{
		if (System.Array.IndexOf (Transforms, other.gameObject.name) != -1) {
			gameObject.layer = 0;
		} else {
			this.gameObject.layer = 2;
		}
	}
}
