/*
 * Each frame drains two survival bars at fixed rates, and drains the health bar only when both are
 * empty. When the health bar nears zero, it logs a death and refills all three bars in the same
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlEstadoSurpevivencia : MonoBehaviour {

	public GameObject PS_BAR;
	public GameObject SE_BAR;
	public GameObject HA_BAR;
	bool Morio;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// 0.01/4 is 0.0025 per second, so a full bar empties in 400 seconds; the /7 below gives
		// 700 seconds.
		SE_BAR.GetComponent<Image>().fillAmount -= 0.01f * Time.deltaTime/4;
		HA_BAR.GetComponent<Image>().fillAmount -= 0.01f * Time.deltaTime/7;
		if (SE_BAR.GetComponent<Image>().fillAmount < 0.001f && HA_BAR.GetComponent<Image>().fillAmount < 0.001f) {
			PS_BAR.GetComponent<Image>().fillAmount -= 0.01f * Time.deltaTime/4;
		}
		if (PS_BAR.GetComponent<Image>().fillAmount < 0.001f && Morio == false) {
			Debug.Log ("Has Muerto");
			Morio = true;
		}
		if (Morio == true) {
			Debug.Log ("Revivido");
			PS_BAR.GetComponent<Image>().fillAmount = 1;
			SE_BAR.GetComponent<Image>().fillAmount = 1;
			HA_BAR.GetComponent<Image>().fillAmount = 1;
			Morio = false;
		}
	}
}
