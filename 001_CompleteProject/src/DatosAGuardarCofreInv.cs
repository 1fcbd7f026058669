/*
 * Serializable record of one stored item: its count, id and name.
 */
using UnityEngine;

[System.Serializable]
public class DatosAGuardarCofreInv{
	public int Cantidad;
	public int Id;
	public string Nombre;
}
