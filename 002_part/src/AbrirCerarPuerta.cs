/*
 * Swings a door open on request and back shut when a Player-tagged collider leaves its trigger,
 * tracking whether it is open and whether the player is in range.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AbrirCerarPuerta : MonoBehaviour {

	public bool IsOpen;
	public bool CanOpen;
	public GameObject boton;


	void  Start (){
	
	}
	public void Abrirboton (){
		IsOpen = true;
		StartCoroutine(Opening());
	}
	void  Update (){

	}
	public IEnumerator Opening (){
	int i = 0;
		while (i < 100) { 
			// 100 steps of 0.9 degrees give a 90 degree swing, spread over at least one second by
			// the 0.01 second waits.
			transform.Rotate(0,0.9f,0);
			yield return new WaitForSeconds (0.01f);
			i++;
	}
	}
	public IEnumerator Closing(){
		int i = 0;
		while (i < 100) {
			transform.Rotate(0,-0.9f,0);
			yield return new WaitForSeconds (0.01f);
			i++;
}
	}
	public void OnTriggerEnter ( Collider other   ){

		if(other.gameObject.tag == "Player")

			CanOpen = true;
	}

	public void OnTriggerExit ( Collider other   ){
		
		if(other.gameObject.tag == "Player")
		{
			CanOpen = false;
			// Closing turns an open door back by the same 90 degrees.
			if (IsOpen)
			{
				IsOpen = false;
				StartCoroutine(Closing());
			}
		}
	}
}
