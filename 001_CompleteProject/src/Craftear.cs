/*
 * Spends credits to add one crafted item to the player's slots. It tries the main list objetos
 * first and the backpack list objetosMochila only when the main list has no usable slot.
 * CosteCreditos must run before Crear, since Crear reads the stored Coste. Non-stackable items
 * take the first empty slot; stackable ones top up the first matching stack below maxStack, or
 * else take an empty slot. The balance is redrawn into CreditosText every frame.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(JugadorBD2))]
[RequireComponent (typeof(Objetos))]
public class Craftear : MonoBehaviour {

	private JugadorBD2 jugadorBD;
	private Objetos objetos;

	public int Creditos;
	public Text CreditosText;

	private bool haySlotsVacios;

	[HideInInspector]
	public int numSlot;

	private int Coste;

	void Start () {

		jugadorBD = this.GetComponent<JugadorBD2>();
		objetos = this.GetComponent<Objetos>();

	}

	void Update () {
	
		CreditosText.text = "$ " + Creditos.ToString ();

	}

	/// <summary>
	/// Stores the price used by every later Crear call until it is set again.
	/// </summary>
	public void CosteCreditos (int Cred){

		Coste = Cred;

	}

	/// <summary>
	/// IdObj is both the stored id and the index into objetos.objeto, so it must be a valid index
	/// there. An id of 0 marks an empty slot. When credits are short, the fill loops match nothing
	/// and the call ends with no change.
	/// </summary>
	public void Crear(int IdObj){

		haySlotsVacios = false;

		if (!objetos.objeto [IdObj].sePuedeStackear)
		{

			for (int i = 0; i < jugadorBD.objetos.Count; i++)
			{

				if (jugadorBD.objetos [i].iD == 0)
				{

					haySlotsVacios = true;

					break;

				}

			}

			// Whether the backpack is tried depends only on the main list having no empty slot,
			// not on credits.
			if (haySlotsVacios)
			{

				for (int i = 0; i < jugadorBD.objetos.Count; i++)
				{

					if (jugadorBD.objetos [i].iD == 0 && Creditos >= Coste)
					{

						jugadorBD.objetos [i].iD = IdObj;
						jugadorBD.objetos [i].cantidadSlot = 1;

						Creditos -= Coste;

						haySlotsVacios = false;

						return;

					}

				}

			} else {

				bool poderCraftear = false;

				for (int i = 0; i < jugadorBD.objetosMochila.Count; i++)
				{

					if (jugadorBD.objetosMochila [i].iD == 0)
					{

						poderCraftear = true;

						break;

					}

				}

				if (poderCraftear)
				{

					for (int i = 0; i < jugadorBD.objetosMochila.Count; i++)
					{

						if (jugadorBD.objetosMochila [i].iD == 0 && Creditos >= Coste)
						{

							jugadorBD.objetosMochila [i].iD = IdObj;
							jugadorBD.objetosMochila [i].cantidadSlot = 1;

							Creditos -= Coste;

							poderCraftear = false;

							return;

						}

					}

				}

			}

		} else { //si se puede stakear

			bool haySlotNoVacio = false;

			for (int i = 0; i < jugadorBD.objetos.Count; i++) {

				// Example: with maxStack 5, a matching stack already holding 5 is skipped, so an
				// empty slot is searched for next and a new stack of 1 starts there.
				if (jugadorBD.objetos[i].iD == IdObj && jugadorBD.objetos[i].cantidadSlot < objetos.objeto[IdObj].maxStack)
				{

					haySlotsVacios = true;

					haySlotNoVacio = true;

					break;

				}

			}

			if (!haySlotNoVacio) {

				for (int i = 0; i < jugadorBD.objetos.Count; i++) {

					if (jugadorBD.objetos [i].iD == 0) {

						haySlotsVacios = true;

						break;

					}

				}
			}



			if (haySlotsVacios)
			{

				if (haySlotNoVacio) {

					for (int i = 0; i < jugadorBD.objetos.Count; i++) {

						if (jugadorBD.objetos [i].iD == IdObj && jugadorBD.objetos [i].cantidadSlot < objetos.objeto [IdObj].maxStack && Creditos >= Coste) {

							jugadorBD.objetos [i].cantidadSlot++;

							Creditos -= Coste;

							haySlotsVacios = false;

							return;

						}

					}

				} else {

					for (int i = 0; i < jugadorBD.objetos.Count; i++) {

						if (jugadorBD.objetos [i].iD == 0 && Creditos >= Coste) {

							jugadorBD.objetos [i].iD = IdObj;
							jugadorBD.objetos [i].cantidadSlot = 1;

							Creditos -= Coste;

							haySlotsVacios = false;

							return;

						}

					}

				}

			} else {

				// This branch runs only when the main list has neither a matching stack below
				// maxStack nor an empty slot; the backpack is then searched in the same order.
				bool poderCraftear = false;
				bool haySlotNoVacioMochila = false;

				for (int i = 0; i < jugadorBD.objetosMochila.Count; i++)
				{

					if (jugadorBD.objetosMochila [i].iD == IdObj && jugadorBD.objetosMochila [i].cantidadSlot < objetos.objeto[IdObj].maxStack)
					{

						haySlotNoVacioMochila = true;

						poderCraftear = true;

						break;

					}

				}

				if (!haySlotNoVacioMochila) {

					for (int i = 0; i < jugadorBD.objetosMochila.Count; i++) {

						if (jugadorBD.objetosMochila[i].iD == 0)
						{

							poderCraftear = true;

							break;

						}

					}
				}

				if (poderCraftear)
				{

					if (haySlotNoVacioMochila) {

						for (int i = 0; i < jugadorBD.objetosMochila.Count; i++) {

							if (jugadorBD.objetosMochila [i].iD == IdObj && jugadorBD.objetosMochila [i].cantidadSlot < objetos.objeto [IdObj].maxStack && Creditos >= Coste) {

								jugadorBD.objetosMochila [i].cantidadSlot++;

								Creditos -= Coste;

								poderCraftear = false;

								return;

							}

						}

					} else {

						for (int i = 0; i < jugadorBD.objetosMochila.Count; i++) {

							if (jugadorBD.objetosMochila [i].iD == 0 && Creditos >= Coste) {

								jugadorBD.objetosMochila [i].iD = IdObj;
								jugadorBD.objetosMochila [i].cantidadSlot = 1;

								Creditos -= Coste;

								poderCraftear = false;

								return;

							}

						}

					}
				}

			}
		}
	}

}
