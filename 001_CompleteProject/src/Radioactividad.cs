using UnityEngine;

public class Radioactividad : MonoBehaviour
{
	public AudioSource audio;
	public int Salud;
	public int MaximaRadiaccion;
	public GameObject UI;

	void Update ()
	{
		// Salud counts the physics steps spent inside the zone, so the limit depends on the
		// step length.
		if (Salud >= MaximaRadiaccion) {
			Debug.Log ("Has Muerto");
			UI.SetActive(false);
		}
	}

	void OnTriggerStay(Collider other)
	{
		if (other.tag == "Player") {
			if (!audio.isPlaying)
				audio.Play ();
			UI.SetActive(true);
			Sigue ();
		}
	}

	/// <summary>
	/// Leaving the zone resets the count to zero, so exposure does not add up across visits.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player") {
			UI.SetActive (false);
			NSigue ();
		}
	}

	void Sigue (){
		Salud++;
	}
	void NSigue (){
		Salud = 0;
	}
}
