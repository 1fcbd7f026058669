/*
 * Menu actions that load one of three scenes by name, each replacing all open scenes, or quit the
 * application; quitting has no effect in the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NuevoNivel : MonoBehaviour 
{

	void Start () 
	{

	}

	void Update () 
	{

	}

	public void NivelGrande ()
	{
		SceneManager.LoadScene("Escena", LoadSceneMode.Single);
	}

	public void NivelPequeño ()
	{
		SceneManager.LoadScene("Escena1", LoadSceneMode.Single);
	}

	public void JuegosDelHambre ()
	{
		SceneManager.LoadScene("Offline", LoadSceneMode.Single);
	}

	public void CerrarJuego ()
	{
		Application.Quit ();
	}
}
