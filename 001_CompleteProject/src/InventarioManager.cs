/*
 * Drives a first-person inventory. Each frame it copies the hotbar (jugadorBD.objetos) and
 * backpack (jugadorBD.objetosMochila) data into the UI slots, turns mochilaTrigger into estado,
 * and handles input for picking up, dropping, switching, using and building. Picking up casts a
 * ray from the screen centre and fills the hotbar first, falling back to the backpack; dropping
 * and building act on the slot at numSlot. Every slot holds an item iD and a count, with iD 0
 * meaning empty, and item rules come from Objetos.objeto indexed by that iD. While the backpack is
 * open, time is paused and depth of field is turned on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using UnityStandardAssets.Characters.FirstPerson;

[RequireComponent(typeof(Objetos))]
[RequireComponent(typeof(ProceduralSlots))]
[RequireComponent(typeof(JugadorBD2))]

public class InventarioManager: MonoBehaviour 
{
	//variables
	[HideInInspector]
	public int maxStack = 10; //capacidad maxima de un slot
	[HeaderAttribute("RecogerItem")]
	[HideInInspector]
	public bool stackearObjs;
	/// <summary>
	/// Range in world units of the cast that actually picks up; the longer 100-unit cast in Recoger
	/// only draws a debug ray.
	/// </summary>
	public float distanciaRecoger = 2f; //distancia a la que puede recoger un objeto
	public KeyCode teclaObtenerObjeto;

	public bool autoEncontrarCamara; //busca la camara por defecto
	public bool autoEncontrarJugador; //busca el jugador por defecto
	public Transform cam; //variable de la camara
	/// <summary>
	/// Found by the MainCamera tag and used only to build the pickup ray, while cam supplies the
	/// AudioSource, depth of field and drop position.
	/// </summary>
	Camera Camara;
	public Transform jugador; //variable del jugador
	/// <summary>
	/// Set when a pickup search finds room in the hotbar and cleared once the item is placed,
	/// carrying the result from the search step to the placement step in Recoger.
	/// </summary>
	bool haySlotsVacios;

	[HeaderAttribute("Cambiar de Slot")]
	public bool usarRuedaDelMouse; //cambiar de slot con la ruedita del mouse
	public bool usarTeclasNumericas; //cambiar de slot con las teclas numericas
	/// <summary>
	/// Index of the selected hotbar slot, kept in 0..objetos.Count-1 by CambiarSlots; Drop,
	/// UsarItem, ArmaOHerramienta and both build methods act on this slot, and non-stackable
	/// pickups start their search here.
	/// </summary>
	[HideInInspector]
	public int numSlot;

	[HeaderAttribute("Audio")]
	public AudioClip recogerSonido; //sonido de recoger un objeto
	public AudioClip cambiarSlotSonido; //sonido de cuando cambia de slot

	[HeaderAttribute("QuitarObjeto")]
	public KeyCode teclaQuitarObjeto;
	public KeyCode teclaAbrirMochila;
	public KeyCode teclaQuitarStackCompleto;
	RaycastHit hit;

	JugadorBD2 jugadorBD;
	Objetos objetos;
	ProceduralSlots uiInv;

	DepthOfFieldDeprecated depth;
	bool hasDepth;

	Vector3 temporaryCamPosition;
    Quaternion temporaryCamRotation;

	[HideInInspector]
    public enum State
    {
        Normal,
		Mochila,
		Crafteo
    }

	/// <summary>
	/// Update recomputes this from mochilaTrigger every frame before switching on it, so writing
	/// estado directly is overwritten; CambiarEstado only yields Normal or Mochila.
	/// </summary>
	public State estado;

	[HideInInspector]
	public bool mochilaTrigger;

	/// <summary>
	/// Set back to true every frame in Normal state; in Mochila state the open key only toggles the
	/// backpack while this is true.
	/// </summary>
	[HideInInspector]
	public bool PoderCerrarInv = true;

	bool ReproducirRecogerSonido;

	[HeaderAttribute("Items Consumibles")]
	//items consumibles
	public itemsUsables[] ItemsUsables; 
	/// <summary>
	/// Consumable entry: iD matches an Objetos entry, and UiBarra must carry an Image whose
	/// fillAmount grows by Cantidad on each use.
	/// </summary>
	[System.Serializable]
	public class itemsUsables
	{
		public string Nombre;
		public int iD;
		public GameObject UiBarra;
		public float Cantidad = 1f;
	}

	[HeaderAttribute("Armas, herramientas o otro objeto a activar")]
	//activar armas o herramientas u otros objetos
	public Armas[] ArmasUsables; 
	/// <summary>
	/// Tool or weapon entry whose Objeto is shown or hidden by ArmaOHerramienta when the selected
	/// slot holds iD.
	/// </summary>
	[System.Serializable]
	public class Armas
	{
		public string Nombre;
		public int iD;
		public GameObject Objeto;
	}

	[HeaderAttribute("Construccion")]
	public SpawnObj[] spawn; //para agregar spawns
	/// <summary>
	/// Buildable entry: Spawn is a preview object shown while the selected slot holds iD with a
	/// positive count, and Prefab is instantiated at the preview's position and rotation. Activado
	/// records whether the preview is shown; PuedeConstruirse must be true before a build happens.
	/// </summary>
	[System.Serializable]
	public class SpawnObj
	{
		public string Nombre;
		public int iD;
		public GameObject Spawn;
		public GameObject Prefab;
		[HideInInspector]
		public bool Activado;
		[HideInInspector]
		public bool PuedeConstruirse;
	}

	 FirstPersonController fpc;
	public bool CogerRestos;
	[HideInInspector]
	public bool CogerRestosMochila;

	bool ActivadaArma;

	void Start()
	{
		fpc = FindObjectOfType<FirstPersonController>();

		//encuentra la camara
		Camara = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
		//encuentra el script proceduralslot
		uiInv = GetComponent<ProceduralSlots>();
		// Stacking is forced on and the backpack starts closed, whatever the Inspector held.
		stackearObjs = true;
		mochilaTrigger = false;
		estado = State.Normal;

		//si autoEncontrarCamara es true y cam es null este if se ejecuta
		if (autoEncontrarCamara && cam == null)
		{
			if(Camera.main)
			{
				//encuentra la camera y le asigna el transform de la camara a cam
				cam = Camera.main.transform; 
			} 
			else
			{
				//si no esta activado este if le emite un mensaje a la consola
				Debug.Log("No se pudo encontrar la camara, insertala manualmente");
			}
		}

		if (autoEncontrarJugador && jugador == null)
		{
			if(GameObject.FindGameObjectWithTag("Player"))
			{
			 	 jugador = GameObject.FindWithTag("Player").transform;
			} 
			else 
			{
				Debug.Log("No se pudo encontrar el jugador, asignalo manualmente");
			}
		}


		jugadorBD = GetComponent<JugadorBD2>();
		objetos = GetComponent<Objetos>();

		// cam must be assigned by this point, manually or by auto-find, because it is used
		// directly here; adding an AudioSource gives every later PlayOneShot on cam a source.
		if(!cam.GetComponent<AudioSource>())
		{
			cam.gameObject.AddComponent<AudioSource>();
		}

		// Depth of field starts off; Update only toggles it when it was found, guarded by
		// hasDepth.
		if(cam.GetComponent<DepthOfFieldDeprecated>())
		{
			depth = cam.gameObject.GetComponent<DepthOfFieldDeprecated>();
			depth.enabled = false;
			hasDepth = true;
		}
		else
		{
			Debug.Log("Deberias asignar el script DepthOfFieldDeprecated en tu camara");
			hasDepth = false;
		}
	}
		
	/// <summary>
	/// Button entry point that flips mochilaTrigger; the state change takes effect on the next
	/// Update through CambiarEstado.
	/// </summary>
	public void mochila()
	{
		if (!PoderCerrarInv) 
		{
			mochilaTrigger = !mochilaTrigger;
		}
		if (PoderCerrarInv)
		{
			mochilaTrigger = !mochilaTrigger;
		}
	}//abrir y cerrar mochila desde boton

	public void Coger()
	{
		Recoger();
	}//coger objeto desde boton

	/// <summary>
	/// Same per-entry preview logic as Construir, but it builds on a button press instead of the E
	/// key.
	/// </summary>
	public void ConstruirConBoton() 
	{
		for (int i = 0; i < spawn.Length; i++) 
		{
			if (spawn [i].Activado == false && jugadorBD.objetos [numSlot].iD == spawn [i].iD && jugadorBD.objetos [numSlot].cantidadSlot > 0) 
			{
				spawn [i].Spawn.gameObject.SetActive (true);
				spawn [i].Activado = true;
			}
			if (spawn [i].Activado == true && jugadorBD.objetos [numSlot].iD != spawn [i].iD) 
			{
				spawn [i].Activado = false;
				spawn [i].Spawn.gameObject.SetActive (false);
			}
			if (jugadorBD.objetos [numSlot].cantidadSlot < 1 && spawn [i].Activado == true && jugadorBD.objetos [numSlot].iD == spawn [i].iD) 
			{
				jugadorBD.objetos [numSlot].iD = 0;
				spawn [i].Spawn.gameObject.SetActive (false);
				spawn [i].Activado = false;
				}

			if (spawn [i].Activado == true && spawn [i].PuedeConstruirse == true && jugadorBD.objetos [numSlot].iD == spawn [i].iD && jugadorBD.objetos [numSlot].cantidadSlot > 0) 
			{
				GameObject item = Instantiate (spawn [i].Prefab, spawn [i].Spawn.transform.position, spawn [i].Spawn.transform.rotation) as GameObject;
				jugadorBD.objetos [numSlot].cantidadSlot -= 1;
							item.gameObject.SetActive( true );
				item.name = spawn[i].Prefab.name;
			}
		}
	}//construir con boton
	
	/// <summary>
	/// The UI is refreshed from the slot data before this frame's input changes it, and estado is
	/// settled before the switch reads it. Construir runs in every state, so its E key also works
	/// with the backpack open.
	/// </summary>
	void Update()
	{
		//actualiza los slots con la lista objetos
		AsignarSlotID();
		CambiarEstado();
		Construir ();

		switch (estado)
		{
            //si el estado es igual a normal y pasa el if entonces se ejecuta lo de dentro del if
			case State.Normal:
                if (hasDepth)
                {
				    depth.enabled = false;
				}

                //si apretamos la tecla asignada en esta linea
                if (Input.GetKeyDown(teclaObtenerObjeto))
                {
                    Recoger();
                }

                //si apretamos la tecla asignada en esta linea
                if (Input.GetKeyDown(teclaQuitarObjeto))
                {
                    Drop();
                }

				if (Input.GetKeyDown(teclaAbrirMochila))
				{
					mochilaTrigger = !mochilaTrigger;
				}

                //llamamos a la funcion CambiarSlots
                CambiarSlots();
                // Restores the time scale every frame in Normal state, undoing the pause set in
                // Mochila.
                Time.timeScale = 1;
				PoderCerrarInv = true;
				break;
			case State.Mochila:
                if (hasDepth)
				{
					depth.enabled = true;
				}

				if (Input.GetKeyDown(teclaAbrirMochila) && PoderCerrarInv)
				{
					mochilaTrigger = !mochilaTrigger;
				}

				// Update still runs with timeScale 0, so the open key is still read to close the
				// backpack.
				Time.timeScale = 0;
			break;
			case State.Crafteo:
			break;
		}

		if (recogerSonido && ReproducirRecogerSonido)
		{
			cam.gameObject.GetComponent<AudioSource>().PlayOneShot(recogerSonido);
			ReproducirRecogerSonido = false;
		}
	}

	/// <summary>
	/// Copies by index, so uiInv.slotList and slotMochilaList must be no longer than
	/// jugadorBD.objetos and objetosMochila; JugadorBD2 sizes both lists from the same
	/// ProceduralSlots in its Start.
	/// </summary>
	void AsignarSlotID() //le asigna el id del jugador a cada slot
	{
		for (int i = 0; i < uiInv.slotList.Count; i++)
		{
            uiInv.slotList[i].GetComponent<SlotInfo>().ItemID = jugadorBD.objetos[i].iD;
            uiInv.slotList[i].GetComponent<SlotInfo>().cantidadStack = jugadorBD.objetos[i].cantidadSlot;
        }

		for (int i = 0; i < uiInv.slotMochilaList.Count; i++)
		{
			uiInv.slotMochilaList[i].GetComponent<SlotInfo>().ItemID = jugadorBD.objetosMochila[i].iD;
			uiInv.slotMochilaList[i].GetComponent<SlotInfo>().cantidadStack = jugadorBD.objetosMochila[i].cantidadSlot;
		}
	}
		
	void CambiarEstado()
	{
		if (mochilaTrigger) //si mochilaTrigger es true
		{
			estado = State.Mochila; //estado es igual a mochila
		}
		else //sino
		{
			estado =State.Normal; //estado es igual a normal
		}
	}

	/// <summary>
	/// Acts only on a collider with a Name component within distanciaRecoger of the viewport centre
	/// (0.5, 0.5). Non-stackable items take an empty slot, with only their iD written. Stackable
	/// items first top up a slot with the same iD below maxStack, then take an empty slot. The
	/// backpack is searched only when the hotbar has no room.
	/// </summary>
	void Recoger()
	{
		Ray ray = Camara.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		if(Physics.Raycast(ray, out hit, 100f)) {
			Debug.DrawRay( transform.position, transform.forward * 100f, Color.blue );
		}
		//si la camara es diferente de null
		if(cam != null)
		{
			//si el rayo choca con un objeto que tenga el componente Name este if se ejecutara
			if (Physics.Raycast(ray, out hit, distanciaRecoger) && hit.collider.GetComponent<Name>())
				{  
					Name objetoHit = hit.collider.GetComponent<Name>();
					Stacks cantidadObj = hit.collider.GetComponent<Stacks>();
					if (!objetos.objeto[objetoHit.iD].sePuedeStackear)
					{
						for (int i = 0; i < jugadorBD.objetos.Count; i++)
						{
							if (jugadorBD.objetos[i].iD == 0)
							{
								haySlotsVacios = true;
								break;
							}
						}
						
						if(haySlotsVacios)
						{
							Debug.DrawLine (cam.position + cam.forward * 0.1f, hit.transform.position, Color.black, 0);
							// Searches from the selected slot and wraps around: when i reaches
							// Count it is set to -1, so the loop's i++ restarts at 0. Example:
							// with 5 slots and numSlot 3, the order is 3, 4, 0, 1, 2. The scan
							// above has already found an empty slot, which ends the loop.
							for(int i = numSlot; i <= jugadorBD.objetos.Count; i++) 
							{
									if (i == jugadorBD.objetos.Count)
									{
										i = -1; 
									}
									else if (jugadorBD.objetos[i].iD == 0)
									{
										// Only the iD is written, so the slot keeps its count,
										// normally 0; Drop treats a count of 0 as a single item.
										jugadorBD.objetos[i].iD = objetoHit.iD;
										Destroy(hit.collider.gameObject);
										haySlotsVacios = false;
										if (recogerSonido) 
										{
											cam.gameObject.GetComponent<AudioSource>().PlayOneShot(recogerSonido);
										}
										else
										{
											Debug.Log("Podrias agregar un sonido");
										}
										return;
									}
							}
						}
						else
						{
							bool haySlotMochilaVacio = false;
							// The backpack fallback takes the first empty slot from index 0, not
							// from numSlot.
							for (int p = 0; p < jugadorBD.objetosMochila.Count; p++)
							{
								if (jugadorBD.objetosMochila[p].iD == 0)
								{
									haySlotMochilaVacio = true;
									break;
								}
							}

							if (haySlotMochilaVacio)
							{
								for (int q = 0; q < jugadorBD.objetosMochila.Count; q++)
								{
									if (jugadorBD.objetosMochila[q].iD == 0)
									{
										jugadorBD.objetosMochila[q].iD =objetoHit.iD;
										Destroy(hit.collider.gameObject);
										haySlotMochilaVacio = false;
										if (recogerSonido) 
										{
											cam.gameObject.GetComponent<AudioSource>().PlayOneShot(recogerSonido);
										}
										else
										{
											Debug.Log("Podrias agregar un sonido");
										}
										return;
									}
								}
							}
						}
						
					}
					else
					{
						Debug.DrawLine (cam.position + cam.forward * 0.1f, hit.transform.position, Color.black, 0);

						// Marks a same-iD slot with room below maxStack; an empty slot is looked
						// for only when no such slot exists.
						bool haySlotSoloCon1espacio = false;
						for (int i = 0; i < jugadorBD.objetos.Count; i++)
						{
							if(jugadorBD.objetos[i].iD == objetoHit.iD && jugadorBD.objetos[i].cantidadSlot < objetos.objeto[objetoHit.iD].maxStack)
							{
								haySlotsVacios = true;
								haySlotSoloCon1espacio = true;
								break;
							}
						}

						if (!haySlotSoloCon1espacio)
						{
							for (int i = 0; i < jugadorBD.objetos.Count; i++)
							{
								if (jugadorBD.objetos[i].iD == 0)
								{
									haySlotsVacios = true;
									break;
								}
							}
						}
						
						if(haySlotsVacios)
						{
							if (haySlotSoloCon1espacio)
							{
								for(int i = 0; i < jugadorBD.objetos.Count; i++)
								{
									if (jugadorBD.objetos[i].iD == objetoHit.iD && jugadorBD.objetos[i].cantidadSlot < objetos.objeto[objetoHit.iD].maxStack)
									{
										// The slot is filled up to maxStack and the rest is picked
										// up again into the next slot with room, or stays on the
										// ground. Example: a slot holding 8 with maxStack 10
										// receives 2 of a Stack of 5; the other 3 go on.
										int cabe = Mathf.Min(cantidadObj.Stack, objetos.objeto[objetoHit.iD].maxStack - jugadorBD.objetos[i].cantidadSlot);
										jugadorBD.objetos[i].cantidadSlot += cabe;
										haySlotsVacios = false;
										if (cabe < cantidadObj.Stack)
										{
											cantidadObj.Stack -= cabe;
											// Recursing recasts the same ray and hits the same
											// object, now with its reduced Stack, so the remainder
											// is placed by the same rules, possibly in the
											// backpack.
											Recoger();
											return;
										}
										Destroy(hit.collider.gameObject);
										if (recogerSonido) 
										{
											cam.gameObject.GetComponent<AudioSource>().PlayOneShot(recogerSonido);
										}
										else
										{
											Debug.Log("Podrias agregar un sonido");
										}
										return;
									}
								}
							}
							else
							{
								for(int i = numSlot; i <= jugadorBD.objetos.Count; i++) 
								{
									if (i == jugadorBD.objetos.Count)
									{
										i = -1; 
									}
									else if (jugadorBD.objetos[i].iD == 0)
									{
										jugadorBD.objetos[i].iD = objetoHit.iD;
										Destroy(hit.collider.gameObject);
										// An empty slot receives the whole Stack at once, without
										// comparing it to maxStack.
										jugadorBD.objetos[i].cantidadSlot += cantidadObj.Stack;
										haySlotsVacios = false;
										if (recogerSonido) 
										{
											cam.gameObject.GetComponent<AudioSource>().PlayOneShot(recogerSonido);
										}
										else
										{
											Debug.Log("Podrias agregar un sonido");
										}
										return;
									}
								}
							}
						}
						else
						{
							// Backpack fallback for stackables, in the same order as the hotbar:
							// top up a same-iD slot below maxStack first, otherwise take the first
							// empty slot from index 0.
							bool haySlotMochilaSolocon1espacio = false;
							bool haySlotMochilaVacio = false;
							for (int i = 0; i < jugadorBD.objetosMochila.Count; i++)
							{
								if (jugadorBD.objetosMochila[i].iD == objetoHit.iD && jugadorBD.objetosMochila[i].cantidadSlot < objetos.objeto[objetoHit.iD].maxStack)
								{
									haySlotMochilaVacio = true;
									haySlotMochilaSolocon1espacio = true;
									break;
								}
							}

							if (!haySlotMochilaSolocon1espacio)
							{
								for (int i = 0; i < jugadorBD.objetosMochila.Count; i++)
								{
									if (jugadorBD.objetosMochila[i].iD == 0)
									{
										haySlotMochilaVacio = true;
										break;
									}
								}
							}

							if (haySlotMochilaVacio)
							{
								if (haySlotMochilaSolocon1espacio)
								{
									for (int i = 0; i < jugadorBD.objetosMochila.Count; i++)
									{
										if (jugadorBD.objetosMochila[i].iD == objetoHit.iD && jugadorBD.objetosMochila[i].cantidadSlot < objetos.objeto[objetoHit.iD].maxStack)
										{
											// The backpack slot is filled up to maxStack, and the
											// recursive call picks up the remainder.
											int cabe = Mathf.Min(cantidadObj.Stack, objetos.objeto[objetoHit.iD].maxStack - jugadorBD.objetosMochila[i].cantidadSlot);
											jugadorBD.objetosMochila[i].cantidadSlot += cabe;
											haySlotMochilaVacio = false;
											if (cabe < cantidadObj.Stack)
											{
												cantidadObj.Stack -= cabe;
												Recoger();
												return;
											}
											Destroy(hit.collider.gameObject);
											if (recogerSonido) 
											{
												cam.gameObject.GetComponent<AudioSource>().PlayOneShot(recogerSonido);
											}
											else
											{
												Debug.Log("Podrias agregar un sonido");
											}
											return;
										}
									}
								}
								else
								{
									for (int i = 0; i < jugadorBD.objetosMochila.Count; i++)
									{
										if (jugadorBD.objetosMochila[i].iD == 0)
										{
											jugadorBD.objetosMochila[i].iD = objetoHit.iD;
											Destroy(hit.collider.gameObject);
											jugadorBD.objetosMochila[i].cantidadSlot += cantidadObj.Stack;
											haySlotMochilaVacio = false;
											if (recogerSonido) 
											{
												cam.gameObject.GetComponent<AudioSource>().PlayOneShot(recogerSonido);
											}
											else
											{
												Debug.Log("Podrias agregar un sonido");
											}
											return;
										}
									}
								}
							}
						}
					}
			 	}
			
		}
		else
		{
			Debug.Log("Necesitas Agregar una Camara");
		}
	}

	/// <summary>
	/// Number keys 1–9 select slot i-1 only when that many hotbar slots exist, and play the switch
	/// sound only when the selection changes. The scroll wheel moves one slot per frame with
	/// wrap-around and plays the sound on every step.
	/// </summary>
	void CambiarSlots()
	{
		if (usarTeclasNumericas)
		{
			//usamos un for para asignar cada tecla numerica a su slot correspondiente
			for (int i = 1; i <= 9; i++)
			{
				//si las teclas apretadas son igual a los numeros del 1 al 9 toda esta linea se ejecuta
				if (Input.GetKeyDown(i.ToString()) && jugadorBD.objetos.Count >= i) 
				{
					if (cambiarSlotSonido)
					{ 
						if (i-1 != numSlot) 
						{
							cam.gameObject.GetComponent<AudioSource>().PlayOneShot (cambiarSlotSonido);
						}
					}
					else
					{
						Debug.Log("Podrias agregar un sonido");
					}

					numSlot = i - 1;
				}
			}
		}
		
        if (usarRuedaDelMouse)
        {
            //si presionamos el scrollwheel del mouse hacia abajo esta parte del for se ejecuta
            if (Input.GetAxisRaw("Mouse ScrollWheel") < 0) 
			{
				if (cambiarSlotSonido)
				{
					cam.gameObject.GetComponent<AudioSource>().PlayOneShot (cambiarSlotSonido);
				}
				else
				{
					Debug.Log("Podrias agregar un sonido");
				}
				
				//si el numSlot no es el ultimo slot se ejecuta el if
				if (numSlot < jugadorBD.objetos.Count - 1) 
				{
					numSlot ++; //le sumamos 1 a numSlot
				}
				else //sino se ejecuta esta parte
				{
					numSlot = 0; //el numSlot es igual a 0
				}
			}

				
            //si presionamos el scrollwheel del mouse hacia arriba esta parte del for se ejecuta
            if (Input.GetAxisRaw("Mouse ScrollWheel") > 0) 
			{
				if (cambiarSlotSonido)
				{
					cam.gameObject.GetComponent<AudioSource>().PlayOneShot (cambiarSlotSonido);
				}
				else
				{
					Debug.Log("Podrias agregar un sonido");
				}

				//si el numSlot es mayor a 0 (positivo) se ejecuta el if
				if (numSlot > 0) 
				{
					numSlot --; //le restamos 1 a numSlot
				}
				else //sino se ejecuta esta parte
				{
					numSlot = jugadorBD.objetos.Count -1; //el numSlot es igual al ultimo indice de la lista objetos
				}
			}
		}
	}

	/// <summary>
	/// For each consumable whose iD matches the selected slot, one unit is spent only while the
	/// count is positive and the bar is below 0.95 full. Example: fill 0.5, Cantidad 0.25 and count
	/// 3 give fill 0.75 and count 2. Once the count is below 1, the slot's iD is set to 0, emptying
	/// it.
	/// </summary>
	public void UsarItem() //metodo para usar un item
	{
		for (int i = 0; i < ItemsUsables.Length; i ++) 
		{
			if (jugadorBD.objetos [numSlot].iD == ItemsUsables [i].iD && jugadorBD.objetos [numSlot].cantidadSlot > 0 && ItemsUsables [i].UiBarra.GetComponent<Image>().fillAmount < 0.95f) 
			{
				ItemsUsables [i].UiBarra.GetComponent<Image>().fillAmount += ItemsUsables [i].Cantidad;
				jugadorBD.objetos [numSlot].cantidadSlot -= 1;
			}

			if (jugadorBD.objetos [numSlot].iD == ItemsUsables [i].iD && jugadorBD.objetos [numSlot].cantidadSlot < 1) 
			{
				jugadorBD.objetos [numSlot].iD = 0;
			}
		}
	}

	/// <summary>
	/// ActivadaArma is one flag shared across the loop: the matching entry is shown only while it
	/// is false, and every other entry hides its object and sets the flag back to false, so a later
	/// non-matching entry clears a flag set by an earlier match.
	/// </summary>
	public void ArmaOHerramienta() //metodo para activar y desactivar herramientas, armas, etc...
	{
		for (int i = 0; i < ArmasUsables.Length; i ++) 
		{
			if (jugadorBD.objetos [numSlot].iD == ArmasUsables [i].iD && ActivadaArma == false) 
			{
				ArmasUsables [i].Objeto.gameObject.SetActive (true);
				ActivadaArma = true;
			} 
			else 
			{
				ArmasUsables [i].Objeto.gameObject.SetActive (false);
				ActivadaArma = false;
			}
		}
	}

	/// <summary>
	/// Runs every frame from Update. For each entry, the preview is shown when the selected slot
	/// holds its iD with a positive count and hidden when the slot holds another iD. When the count
	/// falls below 1, the slot is emptied and the preview hidden. Pressing E with the preview shown
	/// and PuedeConstruirse true spawns Prefab at the preview and spends one unit.
	/// </summary>
	void Construir() {
		for (int i = 0; i < spawn.Length; i++) 
		{
			if (spawn [i].Activado == false && jugadorBD.objetos [numSlot].iD == spawn [i].iD && jugadorBD.objetos [numSlot].cantidadSlot > 0) 
			{
				spawn [i].Spawn.SetActive (true);
				spawn [i].Activado = true;
			}
			if (spawn [i].Activado == true && jugadorBD.objetos [numSlot].iD != spawn [i].iD) 
			{
				spawn [i].Activado = false;
				spawn [i].Spawn.SetActive (false);
			}
			if (jugadorBD.objetos [numSlot].cantidadSlot < 1 && spawn [i].Activado == true && jugadorBD.objetos [numSlot].iD == spawn [i].iD) 
			{
				jugadorBD.objetos [numSlot].iD = 0;
				spawn [i].Spawn.SetActive (false);
				spawn [i].Activado = false;
			}
			
			if (spawn [i].Activado == true && spawn [i].PuedeConstruirse == true && Input.GetKeyDown ("e") && jugadorBD.objetos [numSlot].iD == spawn [i].iD && jugadorBD.objetos [numSlot].cantidadSlot > 0) 
			{
				GameObject item = Instantiate (spawn [i].Prefab, spawn [i].Spawn.transform.position, spawn [i].Spawn.transform.rotation) as GameObject;
				jugadorBD.objetos [numSlot].cantidadSlot -= 1;
							item.gameObject.SetActive( true );
				item.name = spawn[i].Prefab.name;
			}
		}
	}

	/// <summary>
	/// Acts only on a non-empty selected slot; every branch spawns the item's prefab one unit in
	/// front of cam.
	/// </summary>
	public void Drop() 
	{
		if(jugadorBD.objetos[numSlot].iD != 0)
		{
			// A count of 0 is what non-stackable pickups leave, so the slot is emptied and the
			// single object pushed with a force of 200 along cam.forward; the prefab needs a
			// Rigidbody.
			if(jugadorBD.objetos[numSlot].cantidadSlot == 0)
			{
				GameObject item = Instantiate(objetos.objeto[jugadorBD.objetos[numSlot].iD].prefab, cam.transform.position + cam.transform.forward, Quaternion.identity) as GameObject;
				jugadorBD.objetos[numSlot].iD = 0;
				jugadorBD.objetos[numSlot].cantidadSlot = 0;
				item.GetComponent<Rigidbody>().AddForce(cam.forward * 200);
				
			}
			else if (Input.GetKey(teclaQuitarStackCompleto))
			{
				// Holding teclaQuitarStackCompleto drops the whole stack as one object. Its
				// Stacks.Stack is set to the count saved before the slot is zeroed: count 7 spawns
				// one object with Stack 7 and leaves iD 0 and count 0. No force is applied here.
				int cantidadOriginal = jugadorBD.objetos[numSlot].cantidadSlot;
				GameObject item = Instantiate(objetos.objeto[jugadorBD.objetos[numSlot].iD].prefab, cam.transform.position + cam.transform.forward, Quaternion.identity) as GameObject;
				if(jugadorBD.objetos[numSlot].cantidadSlot == 1)
				{
					jugadorBD.objetos[numSlot].iD = 0;
				}
				
				if(jugadorBD.objetos[numSlot].cantidadSlot == 1)
				{
					jugadorBD.objetos[numSlot].cantidadSlot = 0;
				}
				else
				{
					jugadorBD.objetos[numSlot].cantidadSlot -=  jugadorBD.objetos[numSlot].cantidadSlot;
				}
				item.GetComponent<Stacks>().Stack = cantidadOriginal;
				jugadorBD.objetos[numSlot].iD = 0;
			}
			else
			{
				// Otherwise one unit is dropped: the count goes down by one, and the slot empties
				// when it was 1.
				GameObject item = Instantiate(objetos.objeto[jugadorBD.objetos[numSlot].iD].prefab, cam.transform.position + cam.transform.forward, Quaternion.identity) as GameObject;
				if(jugadorBD.objetos[numSlot].cantidadSlot == 1)
				{
					jugadorBD.objetos[numSlot].iD = 0;
				}
				
				if(jugadorBD.objetos[numSlot].cantidadSlot == 1)
				{
					jugadorBD.objetos[numSlot].cantidadSlot = 0;
				}
				else
				{
					jugadorBD.objetos[numSlot].cantidadSlot -= 1;
				}
				item.GetComponent<Rigidbody>().AddForce(cam.forward * 200);
			}
		}
	}
}
