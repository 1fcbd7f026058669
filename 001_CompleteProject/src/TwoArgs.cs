/*
 * Wires the button to print the sum of IdObj and Cred.
 */
using UnityEngine;
using UnityEngine.UI;

public class TwoArgs : MonoBehaviour {
	public Button b;

	public int IdObj, Cred;

	// Use this for initialization
	void Start () {
		// The lambda reads both fields at click time, not at Start.
		b.onClick.AddListener(() => CustomClick(IdObj, Cred));
	}
	
	public void CustomClick(int a, int b){
		print(a+b);
	}
}
