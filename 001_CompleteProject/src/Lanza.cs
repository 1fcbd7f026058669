/*
 * Spear thrust: Disparo plays the Lanza animation for one second and removes one point from the
 * struck object's Salud, or from its AnimalEstado if it has no Salud. What is struck is the result
 * of a 2-unit ray from the screen centre, refreshed on every physics step.
 */
using UnityEngine;
using System.Collections;

public class Lanza : MonoBehaviour
{

	RaycastHit hit;
	Camera camara;
	public Animator Anim;
	float counter;

	public float delayTime = 0.1f;

	void Start ()
	{
		camara = GameObject.FindWithTag ("MainCamera").GetComponent<Camera> ();
	}

	void Update ()
	{

	}

	public void Disparo ()
	{
		Anim.SetBool ("Lanza", true);
		StartCoroutine (DesactivarAnim ());
		if (hit.transform != null) {
			if (hit.collider.GetComponent<Salud> ()) {
				hit.collider.GetComponent<Salud>().Vida--;
			}else if( hit.collider.GetComponent<AnimalEstado>()){
				hit.collider.GetComponent<AnimalEstado>().Salud--;
			}
		}
	}

	void FixedUpdate ()
	{
		Ray ray = camara.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0));

		if (Physics.Raycast (ray, out hit, 2)) {
			Debug.DrawRay (transform.position, transform.forward * 2, Color.blue);
		}
		counter += Time.deltaTime;
	}

	IEnumerator DesactivarAnim(){
		yield return new WaitForSeconds (1f);
		Anim.SetBool ("Lanza", false);
	}
}
