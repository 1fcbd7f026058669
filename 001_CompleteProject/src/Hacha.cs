/*
 * Axe swing: Disparo plays the Hacha animation for one second and takes one point from the hit
 * object's Salud or, failing that, from its TalarArbol. The target comes from a centre-screen ray
 * cast on each physics step with a reach of 2 units, so a swing uses the latest step's result.
 */
using UnityEngine;
using System.Collections;

public class Hacha : MonoBehaviour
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
		Anim.SetBool ("Hacha", true);
		StartCoroutine (DesactivarAnim ());
		if (hit.transform != null) {
			if (hit.collider.GetComponent<Salud> ()) {
				hit.collider.GetComponent<Salud>().Vida--;
			}else if( hit.collider.GetComponent<TalarArbol>()){
				hit.collider.GetComponent<TalarArbol>().Salud--;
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
		Anim.SetBool ("Hacha", false);
	}
}
