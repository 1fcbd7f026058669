/*
 * Keeps an animal's kind and health, and swaps the animal for its dead-body object once health
 * drops below one. Salud is public and nothing here lowers it; Update only watches it every frame.
 */
using UnityEngine;

public class AnimalEstado : MonoBehaviour {

    public enum itemType {
        Nada,
        Caballo,
        Cocodrilo,
        Hipopotamo,
        Leon,
        Rhino,
        Vaca,
        Lobo,
    }
    public itemType ItemType;

    public bool Muerto;

    /// <summary>
    /// Starting at 5, five decrements of one bring it to 0 and trigger the swap.
    /// </summary>
    public int Salud = 5;

    public GameObject AnimalMuerto;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Every kind except Nada takes an identical branch: at 0 or below, spawn AnimalMuerto at
        // the same position and rotation, then destroy this object. A Nada animal is never
        // swapped.
        if (ItemType == itemType.Caballo && Salud < 1)
        {
            Instantiate(AnimalMuerto, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        if (ItemType == itemType.Vaca && Salud < 1)
        {
            Instantiate(AnimalMuerto, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        if (ItemType == itemType.Cocodrilo && Salud < 1)
        {
            Instantiate(AnimalMuerto, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        if (ItemType == itemType.Hipopotamo && Salud < 1)
        {
            Instantiate(AnimalMuerto, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        if (ItemType == itemType.Rhino && Salud < 1)
        {
            Instantiate(AnimalMuerto, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        if (ItemType == itemType.Leon && Salud < 1)
        {
            Instantiate(AnimalMuerto, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        if (ItemType == itemType.Lobo && Salud < 1)
        {
            Instantiate(AnimalMuerto, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
