/*
 * Points this object's Canvas at the camera tagged MainCamera when it starts.
 */
using UnityEngine;

public class CanvasCamara : MonoBehaviour {

	Camera cam;

	void Start(){

		Canvas canvas = gameObject.GetComponent<Canvas>();

		cam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera>();

		canvas.worldCamera = cam;

	}
}
