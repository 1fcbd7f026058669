/*
 * Each frame casts a ray from the centre of the main camera's view. For a hit within MaxDis, it
 * shows a prompt in the first child panel: item name and stack, a credit pickup, or tree or rock
 * health. Looking at an object named Creditos and pressing E adds a random amount to the Craftear
 * credits and destroys that object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class InfoItemsRay : MonoBehaviour 
{

	Camera camara;
	public Text Texto;
	/// <summary>
	/// Ray length in world units; nothing farther away shows a prompt.
	/// </summary>
	public float MaxDis = 10;
	Craftear CraftTextoCreditos;
	
	void Start () 
	{
		camara = GameObject.FindWithTag ("MainCamera").GetComponent<Camera> ();
		CraftTextoCreditos = GameObject.FindWithTag ("Scripts").GetComponent<Craftear> ();
		// Overwrites any Texto set in the Inspector with the text found at this fixed path.
		Texto = GameObject.Find ("FPSController/FirstPersonCharacter/Canvas/Panel/Text").GetComponent<Text> ();

	}

	void Update () 
	{
		// Viewport point (0.5, 0.5) is the exact centre of the camera's view.
		Ray rayo = camara.ViewportPointToRay (new Vector3 (0.5F, 0.5F, 0));
		RaycastHit hit;
		// The panel is hidden unless what is hit below shows its text.
		transform.GetChild(0).gameObject.SetActive(false);
		if (Physics.Raycast (rayo, out hit, MaxDis))
		{
			if (hit.transform != null)
			{
				//si tiene el script nombre lo transmitira el texto
				if(hit.collider.gameObject.GetComponent<Name>())
				{
					transform.GetChild(0).gameObject.SetActive(true);
					Texto.text = hit.collider.gameObject.GetComponent<Name>().name + 
							"\n[" + hit.collider.gameObject.GetComponent<Stacks>().Stack + 
							"]\nPulsa Recoger";
				}
				else if(hit.collider.gameObject.name == "Creditos")
				{
						transform.GetChild(0).gameObject.SetActive(true);
					Texto.text = "Credito\n [?]";
					if(Input.GetKeyDown("e"))
					{
						// The int overload excludes the upper bound, so this adds 0 to 100
						// credits.
						int rand = Random.Range(0,101);
						
						CraftTextoCreditos.Creditos += rand;


						Debug.Log (rand);
						Destroy (hit.transform.gameObject);
					}
				}
				else if(hit.collider.gameObject.GetComponent<TalarArbol>())
				{
					// A full-size tree with no health left fails both checks and shows no panel.
					if(hit.collider.gameObject.GetComponent<TalarArbol>().Salud > 0 && hit.collider.gameObject.transform.localScale.y >= 1)
					{
						transform.GetChild(0).gameObject.SetActive(true);
					// Format "0" rounds to a whole number, so a health of 42.6 shows as 43.
					Texto.text = "Salud: [" + hit.collider.gameObject.GetComponent<TalarArbol>().Salud.ToString("0") + "]\nGolpea hasta talarlo";
					}
					else if(hit.collider.gameObject.transform.localScale.y < 1)
					{
						transform.GetChild(0).gameObject.SetActive(true);
						Texto.text = "Esta creciendo espera";
					}
				}
				else if(hit.collider.gameObject.GetComponent<PicarRoca>() && hit.collider.gameObject.GetComponent<PicarRoca>().Salud2 > 0)
				{
					transform.GetChild(0).gameObject.SetActive(true);
					Texto.text = "Salud: [" + hit.collider.gameObject.GetComponent<PicarRoca>().Salud2.ToString("0") + "]\nGolpea hasta picarlo";
				}
			}
		}
		
	}
}
