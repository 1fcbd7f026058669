/*
 * Looks up this object's item iD by matching its name against the Objetos catalog on the object
 * tagged Scripts; with no match, the component removes itself.
 */
using UnityEngine;

public class Name : MonoBehaviour {

	public string name;

	[HideInInspector]
	public int iD;

	public void Start()
	{
		GetID ();
	}

	public void GetID()
	{
		GameObject scripts = GameObject.FindWithTag ("Scripts");
		Objetos objetos = scripts.GetComponent<Objetos> ();
		for (int i = 0; i < objetos.objeto.Count; i++) 
		{
			if (objetos.objeto [i].nombre == name) 
			{
				iD = objetos.objeto [i].iD;
				break;
			}
			if (i == objetos.objeto.Count - 1)
			{
				Destroy(this);
			}
		}
	}

}
