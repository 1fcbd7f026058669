/*
 * Item catalog whose list index is each item's iD, assigned in Awake, so other scripts index
 * objeto by iD. It also runs in edit mode, and every Update replaces entry 0 with an empty "Vacio"
 * placeholder, reserving iD 0 for empty slots.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]

public class Objetos : MonoBehaviour
{
	[SerializeField]
	public List<Objeto> objeto;

	[System.Serializable]
	public class Objeto
	{
		public string nombre;

		[HideInInspector]
		public int iD;

		[HideInInspector]
		[Range(1,10)]
		public int dificultadParaEncontrarlo = 1;

		public Sprite icono;

		public GameObject prefab;

		public bool sePuedeStackear;

		public int maxStack;
	}

	void Awake()
	{
		SetID ();
	}

	void SetID()//asigna un id a cada iD de la lista objeto
	{
		for(int i = 0; i < objeto.Count; i++)
		{
			objeto[i].iD = i;
		}
	}

	public void Update()
	{
		Objeto objetoVacio = new Objeto ();
		objetoVacio.nombre = "Vacio";
		objetoVacio.icono = null;
		objetoVacio.prefab = null;
		objetoVacio.iD = 0;

		if (objeto.Count == 0)
		{
			objeto.Add (objetoVacio);
		} 
		else
		{
			objeto [0] = objetoVacio;
		}
	}
}
