/*
 * Holds one chest's slot contents, pushes them into the slot UI every frame, and loads and saves
 * them through the GuardarDatos on the object named Scripts. The chest is named by its position
 * text. On Start each entry is bound to the SlotsContainer child at the same index, and saved
 * chests with that name fill the entries. Guardar writes the entries into the first
 * ObjetosCofreGuardar record and queues a new record in CofresAGuardar.
 */
using System.Collections.Generic;
using UnityEngine;

public class InventarioCofre : MonoBehaviour
{
    public string Nombre;
    public List<ObjetosEnCofre> objetosCofre = new List<ObjetosEnCofre>();

    [System.Serializable]
    public class ObjetosEnCofre
    {
    public int iD;
    public int cantidadSlot;

    public GameObject Slot;
    }

    [HideInInspector]
    public GuardarDatos ScGuardarDatos;
    [SerializeField]
    public List<GuardarDatos.DatosCofre> ObjetosCofreGuardar = new List<GuardarDatos.DatosCofre>();

    public GameObject SlotsContainer;

    void Start()
    {
        for (int i = 0; i < objetosCofre.Count; i++)
        {
            // Entry i binds to child i, so SlotsContainer needs at least as many children as there
            // are entries.
            objetosCofre[i].Slot = SlotsContainer.gameObject.transform.GetChild(i).gameObject;
        }
    ScGuardarDatos = GameObject.Find("Scripts").GetComponent<GuardarDatos>();

    // Chests at the same position get the same name and so share saved data.
    Nombre = this.transform.position.ToString();

        //Cargar
        for (int i = 0; i < ScGuardarDatos.CofresCargados.Count; i++)
        {
            if(Nombre == ScGuardarDatos.CofresCargados[i].NombreCofre)
            {
                // Follows the saved slot count, so objetosCofre needs at least that many entries;
                // when several saved chests match, the last one wins.
                for (int x = 0; x < ScGuardarDatos.CofresCargados[i].Slots.Length; x++)
                {
                    objetosCofre[x].cantidadSlot = ScGuardarDatos.CofresCargados[i].Slots[x].Cantidad;
                    objetosCofre[x].iD = ScGuardarDatos.CofresCargados[i].Slots[x].Id;
                }
            }
        }
    }
    public void Guardar()
    {
        ObjetosCofreGuardar[0].NombreCofre = Nombre;
        for (int i = 0; i < ObjetosCofreGuardar[0].Slots.Length; i++)
        {
            ObjetosCofreGuardar[0].Slots[i].Cantidad = objetosCofre[i].cantidadSlot;
            ObjetosCofreGuardar[0].Slots[i].Id = objetosCofre[i].iD;
        }

        GuardarDatos.DatosCofre cofreaux = new GuardarDatos.DatosCofre();      //Desde donde se registran los objetos del cofre a variable

        cofreaux.NombreCofre = ObjetosCofreGuardar[0].NombreCofre;
        for (int i = 0; i < ObjetosCofreGuardar[0].Slots.Length; i++)
        {
        // This assigns the array reference, so the queued record shares its Slots with
        // ObjetosCofreGuardar[0].
        cofreaux.Slots = ObjetosCofreGuardar[0].Slots;
        }


        ScGuardarDatos.CofresAGuardar.Add(cofreaux);                                                //En la variable guardas los contenidos del cofre
                                                                                                    //y en el de guardar y cargar se leeran a travez
    }

    void Update()
    {
        for (int i = 0; i < objetosCofre.Count; i++)
        {
            // This per-frame copy is what makes DragManager's changes to the entries appear in the
            // slots.
            objetosCofre[i].Slot.gameObject.GetComponent<SlotCofreInfo>().ItemID = objetosCofre[i].iD;
            objetosCofre[i].Slot.gameObject.GetComponent<SlotCofreInfo>().ItemStack = objetosCofre[i].cantidadSlot;
        }
    }

}
