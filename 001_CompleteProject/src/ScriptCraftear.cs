/*
 * Runs a timed crafting process and then places the crafted item into the player's slot lists. The
 * item id, the four material costs, the duration and the ready flag arrive through the public
 * setter methods. Each frame Update shows the stocks, waits until the ready flag is set and every
 * stock covers its cost, then advances a progress bar and a countdown. At zero it calls Crear and
 * subtracts the costs. Crear reads item data from Objetos and writes into the lists held by
 * JugadorBD2, where an iD of 0 marks an empty slot.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Objetos))]
[RequireComponent(typeof(JugadorBD2))]
public class ScriptCraftear : MonoBehaviour {

    JugadorBD2 jugadorBD;
    Objetos objetos;

    /// <summary>
    /// Shared between Crear's search loops and placement loops; every placement resets it to false
    /// before returning, so the next call starts clear.
    /// </summary>
    bool haySlotsVacios;

    /// <summary>
    /// True from the frame a craft starts until it completes or Listo is cleared; it makes the
    /// start step in Update run once per craft.
    /// </summary>
    private bool Crafteando;
    private bool Listo;

    [HideInInspector]
    public int numSlot;

    public GameObject AbrirPanel;
    public string Tecla;
    
    private Camera camara;

    [Header("-- Audio --")]
    public AudioClip SonidoCrafteando;
    public AudioClip SonidoTerminar;

    [Header("-- Barra De Progreso --")]
    public Text Porciento_TEXT;
    public GameObject Tiempo_BAR;


    [Header("-- Botones --")]
    public GameObject BotonCancelar;

    private int Item;

    [Header("-- Materiales --")]
    public int Madera;
    public Text Madera_TEXT;
    private int MaderaQuitar;

    public int Piedra;
    public Text Piedra_TEXT;
    private int PiedraQuitar;

    public int Metal;
    public Text Metal_TEXT;
    private int MetalQuitar;

    public int Cristal;
    public Text Cristal_TEXT;
    private int CristalQuitar;

    /// <summary>
    /// Tiempo is the craft duration in seconds, set by Contador; Tiempo2 holds the seconds left and
    /// counts down from Tiempo while crafting.
    /// </summary>
    private float Tiempo = 10f;
    private float Tiempo2 = 10f;

    public void QuitarMadera(int QuitarMadera) {
        MaderaQuitar = QuitarMadera;
    }
    public void QuitarPiedra(int QuitarPiedra) {
        PiedraQuitar = QuitarPiedra;
    }
    public void QuitarMetal(int QuitarMetal) {
        MetalQuitar = QuitarMetal;
    } 
    public void QuitarCristal(int QuitarCristal) {
        CristalQuitar = QuitarCristal;
    }
    /// <summary>
    /// Setting true lets Update start crafting as soon as the materials suffice; setting false
    /// cancels, and the idle block resets the display on the next frame.
    /// </summary>
    public void EstaListo(bool EstaListo) {
        Listo = EstaListo;
    }
    public void Contador(float ContadorTiempo) {
        Tiempo = ContadorTiempo;
    }
    public void DarItem(int DarItem) {
        Item = DarItem;
    }


    // Use this for initialization
    void Start () {
        jugadorBD = GetComponent<JugadorBD2>();
        objetos = GetComponent<Objetos>();
        // The main camera's AudioSource plays both crafting sounds, so that camera needs one.
        camara = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update () {
        
        Madera_TEXT.text = "Madera\n " + Madera.ToString("0");
        Piedra_TEXT.text = "Piedra\n " + Piedra.ToString("0");
        Metal_TEXT.text = "Metal\n " + Metal.ToString("0");
        Cristal_TEXT.text = "Cristal\n " + Cristal.ToString("0");

        // Tecla is a key name string; this only opens the panel and nothing here closes it.
        if (Input.GetKeyDown(Tecla)) {
            AbrirPanel.gameObject.SetActive(true);
        }

        // Runs every frame while not ready, so the bar stays empty and a cancelled craft loses all
        // its progress.
        if (Listo == false) {
            Tiempo_BAR.GetComponent<Image>().fillAmount = 0;
            Tiempo2 = 0;
            Porciento_TEXT.text = "Listo ";
            Listo = false;
            Crafteando = false;
            BotonCancelar.gameObject.SetActive(false);
        }

        // If a stock drops below its cost mid-craft, this block is skipped and progress freezes,
        // with Crafteando still true, until the stocks suffice again.
        if (Madera >= MaderaQuitar && Piedra >= PiedraQuitar && Metal >= MetalQuitar && Cristal >= CristalQuitar && Listo == true)
        {
            if (Crafteando == false) {
                // Start step: the countdown is loaded with the full duration and the start sound
                // plays once.
                Tiempo2 = Tiempo;
                camara.gameObject.GetComponent<AudioSource>().PlayOneShot(SonidoCrafteando);
                Crafteando = true;
            }

            if (Crafteando == true)
            {
                BotonCancelar.gameObject.SetActive(true);
                // With Tiempo 10 the bar gains 0.1 per second and fills after 10 seconds, matching
                // Tiempo2 falling from 10 to 0, since -Tiempo / Tiempo is -1.
                Tiempo_BAR.GetComponent<Image>().fillAmount += (1 / Tiempo) * Time.deltaTime;
                Porciento_TEXT.text = "Creando item quedan " + Tiempo2.ToString("0") + " segundos";
                Tiempo2 += (-Tiempo / Tiempo) * Time.deltaTime;
            }

            // Finishing clears Listo, so on the next frame the idle block resets the bar and hides
            // the cancel button.
            if (Tiempo2 <= 0)
            {
                Crear(Item);
                Crafteando = false;
                Listo = false;
                Madera -= MaderaQuitar;
                Piedra -= PiedraQuitar;
                Metal -= MetalQuitar;
                Cristal -= CristalQuitar;
            }

        }
        

    }

    /// <summary>
    /// Zeroing every cost lets the stock check in Update pass with any stocks.
    /// </summary>
    public void QuitarMateriales() {
            MaderaQuitar = 0;
            PiedraQuitar = 0;
            MetalQuitar = 0;
            CristalQuitar = 0;
    }

    /// <summary>
    /// Tries objetos first and objetosMochila only when objetos has no usable slot. Non-stackable
    /// items need an empty slot; stackable ones prefer topping up an existing stack below maxStack
    /// before taking an empty slot. Each branch scans once to decide and again to place, returning
    /// after the first placement; if nothing fits, the method returns without placing.
    /// </summary>
    public void Crear(int IdObj) {
        camara.gameObject.GetComponent<AudioSource>().PlayOneShot(SonidoTerminar);
        if (objetos.objeto[IdObj].sePuedeStackear == false)
        {
            for (int i = 0; i < jugadorBD.objetos.Count; i++)
            {
                if (jugadorBD.objetos[i].iD == 0)
                {
                    haySlotsVacios = true;
                    break;
                }
            }

            if (haySlotsVacios == true)
            {
                for (int i = 0; i < jugadorBD.objetos.Count; i++)
                {
                    if (jugadorBD.objetos[i].iD == 0)
                    {
                        jugadorBD.objetos[i].iD = IdObj;
                        jugadorBD.objetos[i].cantidadSlot = 1;
                        Debug.Log("Añadido 1 item");
                        haySlotsVacios = false;
                        return;
                    }
                }
            }
            else
            {
                bool haySlotsVaciosMochila = false;
                for (int i = 0; i < jugadorBD.objetosMochila.Count; i++)
                {
                    if (jugadorBD.objetosMochila[i].iD == 0)
                    {
                        haySlotsVaciosMochila = true;
                        break;
                    }
                }
                if (haySlotsVaciosMochila == true)
                {
                    for (int i = 0; i < jugadorBD.objetosMochila.Count; i++)
                    {
                        if (jugadorBD.objetosMochila[i].iD == 0)
                        {
                            jugadorBD.objetosMochila[i].iD = IdObj;
                            jugadorBD.objetosMochila[i].cantidadSlot = 1;
                            Debug.Log("Añadido 1 stack");
                            haySlotsVaciosMochila = false;
                            return;
                        }
                    }
                }
            }
        }
        else
        {
            // With maxStack 5, a slot of this id holding 5 is passed over, while one holding 3 is
            // chosen and becomes 4.
            bool haySlotsVaciosMismoItem = false;

            for (int i = 0; i < jugadorBD.objetos.Count; i++)
            {
                if (jugadorBD.objetos[i].iD == IdObj)
                {
                    if (jugadorBD.objetos[i].cantidadSlot < objetos.objeto[IdObj].maxStack)
                    {
                        haySlotsVacios = true;
                        haySlotsVaciosMismoItem = true;
                        break;
                    }
                }
            }

            if (haySlotsVaciosMismoItem == false)
            {
                // No stack to top up, so an empty slot is looked for instead.
                for (int i = 0; i < jugadorBD.objetos.Count; i++)
                {
                    if (jugadorBD.objetos[i].iD == 0)
                    {
                        haySlotsVacios = true;
                        break;
                    }
                }
            }

            if (haySlotsVacios == true)
            {
                if (haySlotsVaciosMismoItem == true)
                {
                    for (int i = 0; i < jugadorBD.objetos.Count; i++)
                    {
                        if (jugadorBD.objetos[i].iD == IdObj)
                        {
                            if (jugadorBD.objetos[i].cantidadSlot < objetos.objeto[IdObj].maxStack)
                            {
                                jugadorBD.objetos[i].cantidadSlot += 1;
                                Debug.Log("Añadido 1 stack");
                                haySlotsVacios = false;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < jugadorBD.objetos.Count; i++)
                    {
                        if (jugadorBD.objetos[i].iD == 0)
                        {
                            jugadorBD.objetos[i].iD = IdObj;
                            jugadorBD.objetos[i].cantidadSlot = 1;
                            Debug.Log("Añadido 1 item");
                            haySlotsVacios = false;
                            return;
                        }
                    }
                }
            }
            else
            {
                bool haySlotsVaciosMochilaMismoItem = false;
                bool haySlotsVaciosMochila = false;

                for (int i = 0; i < jugadorBD.objetosMochila.Count; i++)
                {
                    if (jugadorBD.objetosMochila[i].iD == IdObj)
                    {
                        if (jugadorBD.objetosMochila[i].cantidadSlot < objetos.objeto[IdObj].maxStack)
                        {
                            haySlotsVaciosMochilaMismoItem = true;
                            haySlotsVaciosMochila = true;
                            break;
                        }
                    }
                }

                if (haySlotsVaciosMochilaMismoItem == false)
                {
                    for (int i = 0; i < jugadorBD.objetosMochila.Count; i++)
                    {
                        if (jugadorBD.objetosMochila[i].iD == 0)
                        {
                            haySlotsVaciosMochila = true;
                            break;
                        }
                    }
                }

                if (haySlotsVaciosMochila == true)
                {
                    if (haySlotsVaciosMochilaMismoItem == true)
                    {
                        for (int i = 0; i < jugadorBD.objetosMochila.Count; i++)
                        {
                            if (jugadorBD.objetosMochila[i].iD == IdObj)
                            {
                                if (jugadorBD.objetosMochila[i].cantidadSlot < objetos.objeto[IdObj].maxStack)
                                {
                                    jugadorBD.objetosMochila[i].cantidadSlot++;
                                    Debug.Log("Añadido 1 stack");
                                    haySlotsVaciosMochila = false;
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < jugadorBD.objetosMochila.Count; i++)
                        {
                            if (jugadorBD.objetosMochila[i].iD == 0)
                            {
                                jugadorBD.objetosMochila[i].iD = IdObj;
                                jugadorBD.objetosMochila[i].cantidadSlot = 1;
                                Debug.Log("Añadido 1 item");
                                haySlotsVaciosMochila = false;
                                return;
                            }
                        }
                    }
                }
            }
        }
    }
}
