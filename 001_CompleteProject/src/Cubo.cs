/*
 * Moves a translucent placement preview to where the ray from the camera centre hits. It turns
 * green when it may be built and red otherwise, and hands that result to every InventarioManager
 * spawn entry that is Activado. A hit on the terrain or on an object listed in
 * SiChocaPuedeConstruir snaps the preview there. Listed objects can also set or lock its rotation,
 * with R turning it by Rotacion degrees.
 */
using UnityEngine;
using System;

public class Cubo : MonoBehaviour {

	public string[] SiChocaPuedeConstruir;
	public string NombreDelTerreno = "Suelo";

	InventarioManager Inv;

	Camera cam;

	public bool ConstruirEnTerreno;

	public bool Rotable;
	bool PoderRotar;

	public float Rotacion;

	public float MaxDisCons = 10;

	public bool Build;

	public float FixAltura;

	void Start(){

		Inv = GameObject.Find ("Scripts").GetComponent<InventarioManager> ();
		cam = GameObject.FindWithTag ("MainCamera").GetComponent<Camera> ();
	}

	void Update(){

		RaycastHit hit;
		Ray ray = cam.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0));

		// This uses Build from the previous frame, as Build is recomputed only after the raycast
		// below.
		for (int i = 0; i < Inv.spawn.Length; i++) {

			if (Inv.spawn [i].Activado == true && Build == true) {

				Inv.spawn [i].PuedeConstruirse = true;

			} else{

				Inv.spawn [i].PuedeConstruirse = false;

			}
				
		}

		if (Input.GetKeyDown ("return")) {

			this.gameObject.SetActive (false);

		}	

		// If nothing is hit within MaxDisCons, position, colour and Build keep their last values.
		if (Physics.Raycast (ray, out hit, MaxDisCons)) {

			if (hit.transform.name == NombreDelTerreno) {

				transform.position = new Vector3 (hit.point.x, hit.point.y + FixAltura, hit.point.z);

			}

			if (ConstruirEnTerreno == true && hit.transform.name == NombreDelTerreno) {

				Build = true;
				transform.GetComponent<Renderer>().material.color = Color.green;
				Color color = GetComponent<Renderer>().material.color;
				color.a = 0.3f;
				GetComponent<Renderer>().material.SetColor("_Color", color);

			}
		

			// A terrain hit whose name is not in SiChocaPuedeConstruir falls into the red branch
			// below, which overrides the green set just above.
			if (Array.IndexOf (SiChocaPuedeConstruir, hit.transform.name) != -1) {

				if (hit.transform.name != NombreDelTerreno) {

					if (FixAltura > 0) {

						transform.position = new Vector3 (hit.transform.position.x, hit.transform.position.y + FixAltura, hit.transform.position.z);

					} else {

						transform.position = hit.transform.position;

					}

					// The target's rotation is copied once per contact, so later R presses add to
					// it until a miss resets PoderRotar.
					if (Rotacion > 0 && PoderRotar == false) {

						transform.rotation = hit.transform.rotation;
						PoderRotar = true;
					}

					if (PoderRotar == true && Input.GetKeyDown ("r") == true) {

						transform.Rotate (0, Rotacion, 0);

					}

					if (Rotable == false) {

						transform.rotation = hit.transform.rotation;

					}
					Build = true;
					transform.GetComponent<Renderer>().material.color = Color.green;
					Color color = GetComponent<Renderer>().material.color;
					color.a = 0.3f;
					GetComponent<Renderer>().material.SetColor("_Color", color);
				}

			} else { // en caso de que no choque ningun objeto
				PoderRotar = false;
				transform.GetComponent<Renderer>().material.color = Color.red;
				Color color = GetComponent<Renderer>().material.color;
				color.a = 0.3f;
				GetComponent<Renderer>().material.SetColor("_Color", color);
				Build = false;

				transform.position = new Vector3 (hit.point.x, hit.point.y + FixAltura, hit.point.z);

			}
		}
	}
		


}
