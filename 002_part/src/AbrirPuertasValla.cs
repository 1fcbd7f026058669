/*
 * Swings two gate leaves open when Abrirboton is called and back shut when the player leaves the
 * trigger. Opening and Closing turn the two transforms in opposite directions by 0.9 degrees per
 * step for 100 steps, so each leaf turns 90 degrees. IsOpen is set by Abrirboton and cleared on
 * exit, so the closing swing only follows an opening.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class AbrirPuertasValla : MonoBehaviour {
	
	public bool IsOpen = false;
	public bool CanOpen = false;
	public GameObject boton;
	public bool MostrarGui = false;
    public Transform PuertaIz;
    public Transform PuertaDe;
	
	public virtual void Start () {
	
	}
	
	public virtual void Abrirboton () {
	IsOpen = true;
	StartCoroutine(Opening());
	}
	
	public virtual void Update () {
	
	}
	
	public virtual IEnumerator Opening (){
		var i = 0;
		while(i < 100){
			PuertaIz.transform.Rotate(0, -0.9f, 0);
			PuertaDe.transform.Rotate(0, 0.9f, 0);
			// Each step waits at least 0.01 s, so a full swing takes about one second or longer.
			yield return new WaitForSeconds(0.01f);
			i++;
		}
	}
	
	public virtual IEnumerator Closing (){
		var i = 0;
		while(i < 100){
			PuertaIz.transform.Rotate(0, 0.9f, 0);
			PuertaDe.transform.Rotate(0, -0.9f, 0);
			yield return new WaitForSeconds(0.01f);
			i++;
		}
	}
	
	
	/// <summary>
	/// Raised on every physics step while the player is inside and cleared in OnTriggerExit.
	/// </summary>
	public virtual void OnTriggerStay (Collider other) {
		if (other.gameObject.tag == "Player") {
			CanOpen = true;
		}
	}
	
	/// <summary>
	/// Leaving the trigger starts the closing swing when the gate was opened.
	/// </summary>
	public virtual void OnTriggerExit (Collider other) {
		if (other.gameObject.tag == "Player") {
			CanOpen = false;
			MostrarGui = false;
			if (IsOpen) {
				IsOpen = false;
				StartCoroutine(Closing());
			}
		}
	}

	public virtual void OnGUI () {
	}
	public virtual void Main() {
	}
}
