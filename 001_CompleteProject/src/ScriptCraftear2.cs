/*
 * Runs timed crafting against the inventory held by JugadorBD2. BuscarMateriales reads the recipe
 * at CrearItem, checks that a slot can take the product and that every material is present in
 * enough quantity, then starts a countdown. Update advances the progress bar. When time runs out
 * it rebuilds the material list, writes the leftover counts back into the slots and calls Crear,
 * which places one unit of the product. Recipes come from Crafteable, and item rules from the
 * Objetos component on the same object.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[RequireComponent (typeof (JugadorBD2))]
[RequireComponent(typeof(Objetos))]

public class ScriptCraftear2 : MonoBehaviour {
	/// <summary>
	/// jugadorBD supplies two slot lists, objetos and objetosMochila. A slot with iD 0 is treated
	/// as empty throughout this class.
	/// </summary>
	private JugadorBD2 jugadorBD;
	private Objetos objetos;

	bool haySlotsVacios, haySlotsVaciosMochila;

	public GameObject AbrirPanel;
	public string Tecla;
	[HideInInspector]
	public int numSlot;

	Camera camara;

	[Header("Audio")]
	public AudioClip SonidoCrafteando;
	public AudioClip SonidoTerminar;

	[Header("Barra De Progreso")]
	public Text Porciento_TEXT;
	public GameObject Tiempo_BAR;
	[Header("-- Botones --")]
	public GameObject BotonCancelar;
	public bool Crafteando;

	/// <summary>
	/// Passing false mid-craft stops it before completion. DadoItem stays false from
	/// BuscarMateriales, so no materials are taken and no item is made.
	/// </summary>
	public void CancelarCraft(bool CancelarCraft){
		Crafteando = CancelarCraft;
	}
	/// <summary>
	/// CrearItem is an index into Crafteable, not an item iD. BuscarMateriales and Update read the
	/// recipe at this index, and Crear receives that recipe's own iD.
	/// </summary>
	public void DarItemID(int DarItemID){
		CrearItem = DarItemID;
	}

	/// <summary>
	/// Seconds left in the current craft. BuscarMateriales sets it to TiempoEnCrear, Update counts
	/// it down, and idle frames hold it at 0.
	/// </summary>
	float Tiempo2 = 10f;
		
	[Header("Items Crafteables")]
	[SerializeField]
	public List <ItemCrafteable> Crafteable = new List<ItemCrafteable> ();
	[System.Serializable]
	public class ItemCrafteable
	{
		public string Nombre;

		public int iD;

		public float TiempoEnCrear = 5;

		[SerializeField]
		public List <Materiales> Material = new List<Materiales> ();
	}
	[System.Serializable]
	public class Materiales
	{
		public string Nombre;

		public int MatID;

		/// <summary>
		/// Units of MatID that one craft consumes. A slot qualifies only if it holds at least this
		/// many.
		/// </summary>
		public int MatCantidad;
	}

	[SerializeField]
	[HideInInspector]
	public List <Items> item = new List<Items>();
	[System.Serializable]
	public class Items
	{
		public int iD;

		public int cantidadSlot;

		[HideInInspector]
		public bool MaterialQuitado;
	}

	/// <summary>
	/// Dado asks Update to call Crear this frame. BuscaItem means some slot already holds the
	/// product or is empty. DadoItem marks a finished craft whose materials may now be taken.
	/// DadoItem2 means BuscarMateriales found every material.
	/// </summary>
	bool Dado, BuscaItem;
	int CrearItem;
	bool encontrado;
	bool DadoItem, DadoItem2;

	void Start () {
		jugadorBD = GetComponent<JugadorBD2>();
		objetos = GetComponent<Objetos>();

		camara           = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
	}

	void Update () {
		if (Input.GetKeyDown (Tecla)) {
			AbrirPanel.gameObject.SetActive (true);
		}
		if(Crafteando){
			BotonCancelar.gameObject.SetActive (true);
			// The bar grows by 1/TiempoEnCrear per second, and Tiempo2 falls by exactly one per
			// second because the ratio is 1. With TiempoEnCrear 5 the bar gains 0.2 a second, and
			// the text counts from 5 down to 0.
			Tiempo_BAR.GetComponent<Image> ().fillAmount += 1.0f / Crafteable [CrearItem].TiempoEnCrear * Time.deltaTime;
			Porciento_TEXT.text = "Creando item quedan " + Tiempo2.ToString ("0") + " segundos";
			Tiempo2 -= Crafteable [CrearItem].TiempoEnCrear / Crafteable [CrearItem].TiempoEnCrear * Time.deltaTime;
		}else{
			Tiempo_BAR.GetComponent<Image> ().fillAmount = 0.0f;
			Tiempo2 = 0;
			Porciento_TEXT.text = "Listo ";
			Crafteando = false;
			BotonCancelar.gameObject.SetActive (false);
		}
		// On the first frame the countdown ends, the material list is rebuilt from the current
		// slots, so changes made during the craft are seen. The craft then stops, and the next
		// block takes the materials.
		if(Tiempo2 <= 0 && Crafteando && !DadoItem){
			item.Clear ();
			for (int a = 0; a < jugadorBD.objetos.Count; a++) {
				for (int b = 0; b < Crafteable [CrearItem].Material.Count; b++) {
					// Each recipe material this slot matches with enough units adds an entry
					// holding the leftover count. The inner pass then drops the new entry if its
					// iD is already listed, keeping the first slot found.
					if (jugadorBD.objetos [a].iD == Crafteable [CrearItem].Material [b].MatID && jugadorBD.objetos [a].cantidadSlot >= Crafteable [CrearItem].Material [b].MatCantidad) {
						item.Add (new Items () {
							iD = Crafteable [CrearItem].Material [b].MatID,
							cantidadSlot = jugadorBD.objetos [a].cantidadSlot - Crafteable [CrearItem].Material [b].MatCantidad,
						});
						for (int x = 0; x < item.Count; x++) {
							for (int y = x + 1; y < item.Count; y++) {
								if (item [x].iD == item [y].iD) {
									item.Remove (item [y]);
								}
							}
						}
					}
				}
			}
			// objetosMochila is scanned after objetos, so a material present in both keeps its
			// objetos entry.
			for (int a = 0; a < jugadorBD.objetosMochila.Count; a++) {
				for (int b = 0; b < Crafteable [CrearItem].Material.Count; b++) {
					if (jugadorBD.objetosMochila [a].iD == Crafteable [CrearItem].Material [b].MatID && jugadorBD.objetosMochila [a].cantidadSlot >= Crafteable [CrearItem].Material [b].MatCantidad) {
						item.Add (new Items () {
							iD = Crafteable [CrearItem].Material [b].MatID,
							cantidadSlot = jugadorBD.objetosMochila [a].cantidadSlot - Crafteable [CrearItem].Material [b].MatCantidad,
						});
						for (int x = 0; x < item.Count; x++) {
							for (int y = x + 1; y < item.Count; y++) {
								if (item [x].iD == item [y].iD) {
									item.Remove (item [y]);
								}
							}
						}
					}
				}
			}

			// Rechecks for room: a slot already holding the product's iD, or an empty one, first
			// in objetos and then in objetosMochila.
			if(!BuscaItem){
				for(int a = 0; a < jugadorBD.objetos.Count; a++){
					if(jugadorBD.objetos[a].iD == Crafteable[CrearItem].iD || jugadorBD.objetos[a].iD == 0){
						haySlotsVacios = true;
						break;
					}
				}
				if(haySlotsVacios)
					BuscaItem = true;
				else{
					// This local hides the field of the same name, so the field keeps its earlier
					// value, and Crear reads that value.
					bool haySlotsVaciosMochila = false;
					for(int a = 0; a < jugadorBD.objetosMochila.Count; a++){
						if(jugadorBD.objetosMochila[a].iD == Crafteable[CrearItem].iD || jugadorBD.objetosMochila[a].iD == 0){
							haySlotsVaciosMochila = true;
							break;
						}
					}
					if(haySlotsVaciosMochila)
						BuscaItem = true;
				}
			}
			DadoItem = true;
			Crafteando = false;
		}

		// Runs on each frame after completion until BuscarMateriales clears DadoItem.
		if(DadoItem && !Crafteando && BuscaItem){
			for (int x = 0; x < Crafteable [CrearItem].Material.Count; x++) {
				// Materials are taken only when the entry count equals the recipe's material
				// count. Otherwise Dado stays false and no item is made.
				if (Crafteable [CrearItem].Material.Count == item.Count) {
					for (int v = 0; v < jugadorBD.objetos.Count; v++) {
						for (int b = 0; b < item.Count; b++) {
							// An entry applies to a slot of its iD that still holds this
							// material's cost, and MaterialQuitado lets it apply once.
							if (item [b].iD == jugadorBD.objetos [v].iD && item [b].iD == Crafteable [CrearItem].Material [x].MatID && jugadorBD.objetos [v].cantidadSlot >= Crafteable [CrearItem].Material [x].MatCantidad && !item[b].MaterialQuitado) {
								// Writes the precomputed remainder into the slot rather than
								// subtracting again, e.g. 7 wood minus a cost of 3 leaves 4.
								jugadorBD.objetos [v].cantidadSlot = item [b].cantidadSlot;
								item [b].MaterialQuitado = true;
								Dado = true;
							}
						}
						// A slot emptied by paying also gets iD 0, so later searches treat it as
						// free.
						if (jugadorBD.objetos [v].cantidadSlot == 0) {
							jugadorBD.objetos [v].iD = 0;
						}
					}
					for (int v = 0; v < jugadorBD.objetosMochila.Count; v++) {
						for (int b = 0; b < item.Count; b++) {
							if (item [b].iD == jugadorBD.objetosMochila [v].iD && item [b].iD == Crafteable [CrearItem].Material [x].MatID && jugadorBD.objetosMochila [v].cantidadSlot >= Crafteable [CrearItem].Material [x].MatCantidad && !item[b].MaterialQuitado) {
								jugadorBD.objetosMochila [v].cantidadSlot = item [b].cantidadSlot;
								item [b].MaterialQuitado = true;
								Dado = true;
							}
						}
						if (jugadorBD.objetosMochila [v].cantidadSlot == 0) {
							jugadorBD.objetosMochila [v].iD = 0;
						}
					}
				}
			}
		}

		// Several materials may raise Dado in one frame, but Crear runs once per frame.
		if (Dado) {
			Crear (Crafteable [CrearItem].iD);
			Dado = false;
		}
	}
		
	/// <summary>
	/// Clears the previous run's list and flags, checks that the product has room, then gathers
	/// materials for the recipe at CrearItem. Crafting starts once the list covers every material
	/// and room was found. For example, with wood in objetos and stone in objetosMochila for a
	/// two-material recipe, the count first reaches two in the second loop, so the craft starts
	/// there.
	/// </summary>
	public void BuscarMateriales ()
	{
		item.Clear ();

		DadoItem = false;
		DadoItem2 = false;
		Dado = false;
		haySlotsVacios = false;
		BuscaItem = false;

		if(!BuscaItem){
			for(int a = 0; a < jugadorBD.objetos.Count; a++){
				if(jugadorBD.objetos[a].iD == Crafteable[CrearItem].iD || jugadorBD.objetos[a].iD == 0){
					haySlotsVacios = true;
					break;
				}
			}
			if(haySlotsVacios)
				BuscaItem = true;
			else{
				bool haySlotsVaciosMochila = false;
				for(int a = 0; a < jugadorBD.objetosMochila.Count; a++){
					if(jugadorBD.objetosMochila[a].iD == Crafteable[CrearItem].iD || jugadorBD.objetosMochila[a].iD == 0){
						haySlotsVaciosMochila = true;
						break;
					}
				}
				if(haySlotsVaciosMochila)
					BuscaItem = true;
			}
		}

		for(int a = 0; a < jugadorBD.objetos.Count; a++){
			for (int b = 0; b < Crafteable [CrearItem].Material.Count; b++) {
				if (jugadorBD.objetos [a].iD == Crafteable [CrearItem].Material [b].MatID && jugadorBD.objetos [a].cantidadSlot >= Crafteable [CrearItem].Material [b].MatCantidad) {
					item.Add (new Items () {
						iD = Crafteable [CrearItem].Material [b].MatID,
						cantidadSlot = jugadorBD.objetos [a].cantidadSlot - Crafteable [CrearItem].Material [b].MatCantidad,
					});
					for (int x = 0; x < item.Count; x++) {
						for (int y = x + 1; y < item.Count; y++) {
							if (item [x].iD == item [y].iD) {
								item.Remove (item [y]);
							}
						}
					}
					for (int x = 0; x < item.Count; x++) {
						// A craft already running is not restarted, so its countdown and sound are
						// not reset.
						if (BuscaItem && Crafteable [CrearItem].Material.Count == item.Count) {
							DadoItem2 = true;
						}
						if (DadoItem2 && !Crafteando) {
							Tiempo2 = Crafteable [CrearItem].TiempoEnCrear;
							camara.gameObject.GetComponent<AudioSource> ().PlayOneShot (SonidoCrafteando);
							Crafteando = true;
						}
					}
				}
			}
			// Slots left at zero are marked empty here as well.
			if (jugadorBD.objetos [a].cantidadSlot == 0) {
				jugadorBD.objetos [a].iD = 0;
			}
		}
		for(int a = 0; a < jugadorBD.objetosMochila.Count; a++){
			for (int b = 0; b < Crafteable [CrearItem].Material.Count; b++) {
				if (jugadorBD.objetosMochila [a].iD == Crafteable [CrearItem].Material [b].MatID && jugadorBD.objetosMochila [a].cantidadSlot >= Crafteable [CrearItem].Material [b].MatCantidad) {
					item.Add (new Items () {
						iD = Crafteable [CrearItem].Material [b].MatID,
						cantidadSlot = jugadorBD.objetosMochila [a].cantidadSlot - Crafteable [CrearItem].Material [b].MatCantidad,
					});
					for (int x = 0; x < item.Count; x++) {
						for (int y = x + 1; y < item.Count; y++) {
							if (item [x].iD == item [y].iD) {
								item.Remove (item [y]);
							}
						}
					}
					for (int x = 0; x < item.Count; x++) {
						if (BuscaItem && Crafteable [CrearItem].Material.Count == item.Count) {
							DadoItem2 = true;
						}
						if (DadoItem2 && !Crafteando) {
							Tiempo2 = Crafteable [CrearItem].TiempoEnCrear;
							camara.gameObject.GetComponent<AudioSource> ().PlayOneShot (SonidoCrafteando);
							Crafteando = true;
						}
					}
				}
			}
			if (jugadorBD.objetosMochila [a].cantidadSlot == 0) {
				jugadorBD.objetosMochila [a].iD = 0;
			}
		}
	}


	/// <summary>
	/// Places one unit of the product after playing the finish sound. Non-stackable items take the
	/// first empty slot in objetos, otherwise in objetosMochila. Stackable items first top up a
	/// slot of the same iD that is below maxStack, otherwise they take an empty slot, checking
	/// objetos before objetosMochila. If no slot fits, nothing is placed.
	/// </summary>
	void Crear (int IdObj)
	{
		camara.gameObject.GetComponent<AudioSource> ().PlayOneShot (SonidoTerminar);
		// objetos.objeto is indexed by the item iD itself.
		if (!objetos.objeto[IdObj].sePuedeStackear) {
			haySlotsVacios = false;
			for (int y = 0; y < jugadorBD.objetos.Count; y++) {
					if (jugadorBD.objetos [y].iD == 0) {
						haySlotsVacios = true;
						break;
					}
			}

			if (haySlotsVacios) {
				for (int z = 0; z < jugadorBD.objetos.Count; z++) {
						if (jugadorBD.objetos [z].iD == 0) {
							jugadorBD.objetos [z].iD = IdObj;
							jugadorBD.objetos [z].cantidadSlot = 1;
							haySlotsVacios = false;
							return;
						}
				}
			} else {
				for (int y = 0; y < jugadorBD.objetosMochila.Count; y++) {
						if (jugadorBD.objetosMochila [y].iD == 0) {
							haySlotsVaciosMochila = true;
							break;
						}
				}

				if (haySlotsVaciosMochila) {
					for (int z = 0; z < jugadorBD.objetosMochila.Count; z++) {
							if (jugadorBD.objetosMochila [z].iD == 0) {
								jugadorBD.objetosMochila [z].iD = IdObj;
								jugadorBD.objetosMochila [z].cantidadSlot = 1;
								haySlotsVaciosMochila = false;
								return;
							}
					}
				}
			}
		} else {
			bool encontrado = false;
			bool encontradoMochila = false;

			for (int a = 0; a < jugadorBD.objetos.Count; a++) {
					// For example, with maxStack 10 a slot already holding 10 of this iD does not
					// count, so the search falls through to an empty slot.
					if (jugadorBD.objetos [a].iD == IdObj && jugadorBD.objetos [a].cantidadSlot < objetos.objeto [IdObj].maxStack) {
						haySlotsVacios = true;
						encontrado = true;
						break;
					}
			}
			if (!encontrado) {
				for (int a = 0; a < jugadorBD.objetos.Count; a++) {
						if (jugadorBD.objetos [a].iD == 0) {
							haySlotsVacios = true;
							break;
						}
				}
			}

			for (int a = 0; a < jugadorBD.objetosMochila.Count; a++) {
					if (jugadorBD.objetosMochila [a].iD == IdObj && jugadorBD.objetosMochila [a].cantidadSlot < objetos.objeto [IdObj].maxStack) {
						haySlotsVaciosMochila = true;
						encontradoMochila = true;
						break;
					}
			}
			if (!encontradoMochila) {
				for (int a = 0; a < jugadorBD.objetosMochila.Count; a++) {
						if (jugadorBD.objetosMochila [a].iD == 0) {
							haySlotsVaciosMochila = true;
							break;
						}
				}
			}

			// objetos is used whenever it has room. objetosMochila is tried only if nothing was
			// placed in objetos.
			if (haySlotsVacios) {
				if (encontrado) {
					for (int a = 0; a < jugadorBD.objetos.Count; a++) {
							if (jugadorBD.objetos [a].iD == IdObj && jugadorBD.objetos [a].cantidadSlot < objetos.objeto [IdObj].maxStack) {
								jugadorBD.objetos [a].cantidadSlot += 1;
								haySlotsVacios = false;
								return;
							}
					}
				} else {
					for (int a = 0; a < jugadorBD.objetos.Count; a++) {
							if (jugadorBD.objetos [a].iD == 0) {
								jugadorBD.objetos [a].iD = IdObj;
								jugadorBD.objetos [a].cantidadSlot = 1;
								haySlotsVacios = false;
								return;
							}
					}
				}
			}

			if (haySlotsVaciosMochila) {
				if (encontradoMochila) {
					for (int x = 0; x < jugadorBD.objetosMochila.Count; x++) {
							if (jugadorBD.objetosMochila [x].iD == IdObj && jugadorBD.objetosMochila [x].cantidadSlot < objetos.objeto [IdObj].maxStack) {
								jugadorBD.objetosMochila [x].cantidadSlot += 1;
								haySlotsVaciosMochila = false;
								return;
							}
					}
				} else {
					for (int x = 0; x < jugadorBD.objetosMochila.Count; x++) {
							if (jugadorBD.objetosMochila [x].iD == 0) {
								jugadorBD.objetosMochila [x].iD = IdObj;
								jugadorBD.objetosMochila [x].cantidadSlot = 1;
								haySlotsVaciosMochila = false;
								return;
							}
					}
				}
			}
		}
	}
}
