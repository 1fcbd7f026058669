using UnityEngine;

/// <summary>
/// Mirrors the named player's position into public fields every frame for the saving code to read.
/// </summary>
public class PosicionDelJugador : MonoBehaviour 
{

	public float JugadorPosiX;
	public float JugadorPosiY;
	public float JugadorPosiZ;
	private Transform Jugador;
	public string NombreDelJugador = "FPSController";
	void Start () 
	{
		//Aqui pillara la posicion del jugador segun su nombre
		Jugador = GameObject.Find (NombreDelJugador).transform;
	}

	void Update () 
	{
		//pasara a las variables la posicion por x,y,z del jugador
		JugadorPosiX = Jugador.transform.position.x;
		JugadorPosiY = Jugador.transform.position.y;
		JugadorPosiZ = Jugador.transform.position.z;
	}
}
