/*
 * Drives a bow. Disparo spawns an arrow, plays its sound and damages whatever the centre-screen
 * ray from the last physics step hit. Update shows the arrow count and refills it from inventory
 * slots whose iD equals CargadoresIdInventario. FixedUpdate casts that ray and advances the
 * cooldown counter Disparo checks, so each shot lands on the target found just before it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Arco : MonoBehaviour
{
	public int Municion;
	public int CargadoresIdInventario;
	public JugadorBD2 InventarioObjetos;
	public Text MunicionText;

	public GameObject bullet;

	RaycastHit hit;
	public Animator Anim;
	Camera camara;
	float counter;

	public float delayTime = 0.5f;

	void Start ()
	{
		camara = GameObject.FindWithTag ("MainCamera").GetComponent<Camera> ();
	}

	void Update ()
	{
		MunicionText.text = "[ " + Municion + " ]";
		if (Input.GetKeyDown ("r") && Municion == 0) {
			for (int a = 0; a < InventarioObjetos.objetos.Count; a++) {
				if (InventarioObjetos.objetos [a].iD == CargadoresIdInventario) {
					Municion++;
					InventarioObjetos.objetos [a].cantidadSlot--;
				}
			}
			Municion++;
		}else if (Municion == 0){
			for (int a = 0; a < InventarioObjetos.objetos.Count; a++) {
				if (InventarioObjetos.objetos [a].iD == CargadoresIdInventario) {
					Municion++;
					InventarioObjetos.objetos [a].cantidadSlot--;
				}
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
			Anim.SetBool ("Arco", true);
			StartCoroutine (DesactivarAnim ());
			// Physics.Raycast resets hit when it misses, so a shot into empty space damages
			// nothing.
			if (hit.transform != null) {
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

		if (Physics.Raycast (ray, out hit, 100)) {
			Debug.DrawRay (transform.position, transform.forward * 100, Color.red);
		}
		counter += Time.deltaTime;
	}

	IEnumerator DesactivarAnim(){
		yield return new WaitForSeconds (1f);
		Anim.SetBool ("Arco", false);
	}
}
