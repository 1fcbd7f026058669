/*
 * Handles a gun fed by 24-round magazines. Update shows rounds and spare magazines and reloads,
 * pulling every inventory slot whose iD is CargadoresIdInventario into Cargadores and emptying
 * those slots. Disparo fires once the counter advanced in FixedUpdate exceeds delayTime. It spawns
 * a bullet, places a hole decal and removes one point of health at the centre-screen ray hit from
 * the last physics step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Shoot : MonoBehaviour
{
	public int Municion;
	public int Cargadores;

	public int CargadoresIdInventario;
	public JugadorBD2 InventarioObjetos;
	public Text MunicionText;

	public GameObject bullet;
	public GameObject bulletHole;
	RaycastHit hit;
	Camera camara;

	float counter;
	public GameObject Arma;
	public Animator Anim;

	public float delayTime = 1.5f;

	void Start ()
	{
		camara = GameObject.FindWithTag ("MainCamera").GetComponent<Camera> ();
	}

	void Update ()
	{
		MunicionText.text = "[ " + Municion + " / " + Cargadores + " ]";
		// A manual reload needs a spare magazine already counted. With Cargadores 0 the key does
		// nothing, and inventory magazines are pulled in only by the automatic branch once
		// Municion is 0. For example, 5 rounds, 2 spares and a slot of 3 give Cargadores 5, then
		// Municion 24 and Cargadores 4.
		if (Input.GetKeyDown ("r") && Cargadores > 0 && Municion < 24) {
			for (int a = 0; a < InventarioObjetos.objetos.Count; a++) {
				if (InventarioObjetos.objetos [a].iD == CargadoresIdInventario) {
					Cargadores = Cargadores + InventarioObjetos.objetos [a].cantidadSlot;
					InventarioObjetos.objetos [a].cantidadSlot = 0;
					InventarioObjetos.objetos [a].iD = 0;
				}
			}
			Municion = 24;
			Cargadores--;
		}else if (Cargadores == 0 && Municion == 0){
			for (int a = 0; a < InventarioObjetos.objetos.Count; a++) {
				if (InventarioObjetos.objetos [a].iD == CargadoresIdInventario) {
					Cargadores = Cargadores + InventarioObjetos.objetos [a].cantidadSlot;
					InventarioObjetos.objetos [a].cantidadSlot = 0;
					InventarioObjetos.objetos [a].iD = 0;
				}
			}
			if (Cargadores > 0) {
				Municion = 24;
				Cargadores--;
			}
		}
	}

	public void Disparo ()
	{
		if (counter > delayTime && Municion > 0) {
			Instantiate (bullet, transform.position, transform.rotation);
			GetComponent<AudioSource> ().Play ();
			counter = 0;
			Municion = Municion - 1;
			Anim.SetBool ("Disparo", true);
			StartCoroutine (DesactivarAnim ());
			// The hole is placed only where the last ray hit something.
			if (hit.transform != null) {
				// Rotates the hole so its up axis points along the surface normal.
				Instantiate (bulletHole, hit.point, Quaternion.FromToRotation (Vector3.up, hit.normal));
				if (hit.collider.GetComponent<Salud> ()) {
					hit.collider.GetComponent<Salud> ().Vida--;
				} else if (hit.collider.GetComponent<AnimalEstado> ()) {
					hit.collider.GetComponent<AnimalEstado> ().Salud--;
				}
			}
		}
	}

	void FixedUpdate ()
	{
		Ray ray = camara.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0));

		// A ray from the screen center, 100 units long; hit is cleared when it misses.
		if (Physics.Raycast (ray, out hit, 100)) {
			Debug.DrawRay (transform.position, transform.forward * 100, Color.red);
		}
		counter += Time.deltaTime;
	}

	IEnumerator DesactivarAnim(){
		yield return new WaitForSeconds (1f);
		Anim.SetBool ("Disparo", false);
	}
}
