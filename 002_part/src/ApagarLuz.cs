/*
 * Toggles the Light fetched at Start each time E goes down while a Player-tagged collider stays
 * inside this trigger.
 */
using UnityEngine;
[System.Serializable]
public class ApagarLuz : MonoBehaviour {
	
	private Light myLight;
	public virtual void Start() {
		myLight = GetComponent<Light>();
	}
	public virtual void Update() {
	}
	public virtual void OnTriggerStay(Collider other) {
		if (other.gameObject.tag == "Player") {
			if (Input.GetKeyDown("e")) {
				myLight.enabled = !myLight.enabled;
			}
	}
   }
   public virtual void Main() {
   }
}
