using UnityEngine;
using UnityEngine.UI;

public class ControlEstado : MonoBehaviour {

	public GameObject PS_BAR;
	bool Morio;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Death and revive happen in the same frame. Once the bar drops below 0.001 it is refilled
		// to 1, and Morio is false again.
		if (PS_BAR.GetComponent<Image>().fillAmount < 0.001f && Morio == false) {
			Debug.Log ("Has Muerto");
			Morio = true;
		}
		if (Morio == true) {
			Debug.Log ("Revivido");
			PS_BAR.GetComponent<Image>().fillAmount = 1;
			Morio = false;
		}
	}
}
