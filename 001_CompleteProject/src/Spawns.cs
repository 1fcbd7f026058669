/*
 * Inspector-filled array pairing a name and id with a spawn object.
 */
using UnityEngine;

public class Spawns : MonoBehaviour {
	public SpawnObj[] spawn;

	[System.Serializable]
	public class SpawnObj{
		public string Nombre;
		public int iD;
		public GameObject Spawn;
	}
}
