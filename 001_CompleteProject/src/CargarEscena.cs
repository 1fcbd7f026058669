/*
 * Loads the scene at build index 0 whenever CargarNivel is called.
 */
using UnityEngine;

public class CargarEscena : MonoBehaviour 
{

	void Start () 
	{

	}

	public void CargarNivel()
	{
		Application.LoadLevel (0);
	}
}
