using UnityEngine;

[System.Serializable]
public class SlotCofreInfoJs : MonoBehaviour {
	/// <summary>
	/// InvCof overwrites both fields every frame for the slots it assigns.
	/// </summary>
	public int ItemID = 0;
	public int ItemStack = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
