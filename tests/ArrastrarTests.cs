using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArrastrarTests : Prueba
{
	/// <summary>
	/// Read anew on each use; its icon and slot lists give the objects the drags start and end on.
	/// </summary>
	static ProceduralSlots Ui => Inv.GetComponent<ProceduralSlots>();

	[Fact]
	public void ArrastrarEntreSlots()
	{
		Principal();
		Poner(0, 1, 5);
		Poner(1, 2, 2);
		Bd.objetosMochila[1].iD = 1;
		Bd.objetosMochila[1].cantidadSlot = 8;
		// Tab is held for this frame only; the next frame runs with no key.
		Host.Frame("tab");
		Host.Frame();
		Host.Drag(Ui.iconoList[0].gameObject, Ui.slotMochilaList[0].gameObject);
		// The 5 of item 1 move whole into the empty backpack slot.
		Assert.Equal(((0, 0), (1, 5)), (Slot(0), SlotMochila(0)));
		Host.Frame();
		Host.Drag(Ui.iconoMochilaList[0].gameObject, Ui.iconoMochilaList[1].gameObject);
		// Expects a cap of 10 for item 1: 5 + 8 = 13, so 10 land in slot 1 and 3 stay in slot 0.
		Assert.Equal(((1, 3), (1, 10)), (SlotMochila(0), SlotMochila(1))); // merged up to maxStack, the rest back
		Host.Frame();
		Host.Drag(Ui.iconoList[1].gameObject, Ui.slotMochilaList[0].gameObject);
		Assert.Equal(((2, 2), (1, 3)), (Slot(1), SlotMochila(0))); // another item: nothing moves
	}

	[Fact]
	public void CofreAbrirMoverYCerrar()
	{
		Principal();
		GameObject menu = EscenaPrincipal.Objeto("MenuCofre");
		InventarioCofre cofre = Cofre(3, new Vector3(5, 0, 5), menu);
		menu.SetActive(false);
		AbrirCofreInv abrir = cofre.gameObject.AddComponent<AbrirCofreInv>();
		abrir.Actmenu = menu;
		cofre.objetosCofre[0].iD = 2;
		cofre.objetosCofre[0].cantidadSlot = 4;
		Host.Frame();
		// Expected to show the menu and set the Mochila state within two frames; the second call
		// below undoes both.
		abrir.boton();
		Host.Frames(2);
		Assert.True(menu.activeSelf);
		Assert.Equal(InventarioManager.State.Mochila, Inv.estado);
		SlotCofreInfo[] slots = GameObject.FindObjectsOfType<SlotCofreInfo>();
		Assert.Equal(("Piedra", "4"), (slots[0].Icono.GetComponent<Image>().sprite.name, slots[0].Stack.text));
		Assert.False(slots[1].Icono.GetComponent<Image>().enabled);
		Host.Drag(slots[0].Icono, Ui.slotList[2].gameObject);
		// The stack of 4 goes whole to hotbar slot 2; the drag back below lands it in chest slot
		// 1.
		Assert.Equal(((2, 4), (0, 0)), (Slot(2), SlotCofre(cofre, 0)));
		Host.Frame();
		Host.Drag(Ui.iconoList[2].gameObject, slots[1].Icono);
		Assert.Equal(((0, 0), (2, 4)), (Slot(2), SlotCofre(cofre, 1)));
		abrir.boton();
		Host.Frames(2);
		Assert.False(menu.activeSelf);
		Assert.Equal(InventarioManager.State.Normal, Inv.estado);
	}

	[Fact]
	public void CocinarCarneConSal()
	{
		Principal();
		InventarioCofre cofre = Cofre(3, new Vector3(5, 0, 5), null);
		Cocinar cocinar = cofre.gameObject.AddComponent<Cocinar>();
		cocinar.Tiempo = 10;
		cocinar.Fuego = EscenaPrincipal.Objeto("Fuego", cofre.transform);
		cofre.objetosCofre[0].iD = 19;
		cofre.objetosCofre[0].cantidadSlot = 2;
		cofre.objetosCofre[1].iD = 25;
		cofre.objetosCofre[1].cantidadSlot = 2;
		// After 5 frames the fire is on and nothing is cooked; after 15 in all, one each of items
		// 19 and 25 has become one of item 26; after 30, all of item 19 is used, two of item 26
		// are made and the fire is off.
		Host.Frames(5);
		Assert.True(cocinar.Fuego.activeSelf);
		Assert.Equal((0, 0), SlotCofre(cofre, 2));
		Host.Frames(10);
		Assert.Equal(((19, 1), (25, 1), (26, 1)), (SlotCofre(cofre, 0), SlotCofre(cofre, 1), SlotCofre(cofre, 2)));
		Host.Frames(15);
		Assert.Equal(((0, 0), (26, 2)), (SlotCofre(cofre, 0), SlotCofre(cofre, 2)));
		Assert.False(cocinar.Fuego.activeSelf);
	}

	[Fact]
	public void CarcasaConCarneQueDesaparece()
	{
		Principal();
		InventarioCofre carcasa = Cofre(1, Vector3.zero, null);
		CaballoCarne carne = carcasa.gameObject.AddComponent<CaballoCarne>();
		carne.Inv = carcasa;
		carne.ObjetoADestruir = carcasa.gameObject;
		carne.Min = 2;
		carne.Max = 5;
		carne.Identidad = 19;
		Host.Prefab(carcasa.gameObject);
		AnimalEstado[] caballos = Enumerable.Range(0, 2).Select(i => EscenaPrincipal.Objeto("Caballo", null, new Vector3(i * 10, 0, 0)).AddComponent<AnimalEstado>()).ToArray();
		foreach (AnimalEstado c in caballos) { c.ItemType = AnimalEstado.itemType.Caballo; c.Salud = 0; c.AnimalMuerto = carcasa.gameObject; }
		Host.Frames(2);
		CaballoCarne[] copias = GameObject.FindObjectsOfType<CaballoCarne>();
		Assert.Equal(2, copias.Length);
		// Expects 2 to 4 of item 19 per copy, so with Min 2 and Max 5 the upper bound is
		// exclusive.
		Assert.All(copias, c => Assert.InRange(c.Inv.objetosCofre[0].cantidadSlot, 2, 4));
		Assert.All(copias, c => Assert.Equal(19, c.Inv.objetosCofre[0].iD));
		Assert.Equal((0, 0), SlotCofre(carcasa, 0));
		copias[1].Inv.objetosCofre[0].cantidadSlot = 0;
		// Once copy 1 is emptied, expects one copy left after 2.1 seconds and none after about 60
		// seconds in all.
		Host.Seconds(2.1f);
		Assert.Single(GameObject.FindObjectsOfType<CaballoCarne>());
		Host.Seconds(58);
		Assert.Empty(GameObject.FindObjectsOfType<CaballoCarne>());
	}

	[Fact]
	public void CofreDeLaSegundaParte()
	{
		GameObject contenedor = new GameObject("Slots");
		for (int i = 0; i < 3; i++) EscenaPrincipal.Objeto("Slot" + i, contenedor.transform).AddComponent<SlotCofreInfoJs>();
		InvCof cofre = new GameObject("Cofre").AddComponent<InvCof>();
		cofre.SlotsContainer = contenedor;
		for (int i = 0; i < 3; i++) cofre.objetosCofre.Add(new ObjetosEnCofre());
		Host.Frame();
		SlotCofreInfoJs Js(int i) => contenedor.transform.GetChild(i).GetComponent<SlotCofreInfoJs>();
		// Nothing here sets entry 1, so the 5 and 500 expected there come from the scripts
		// themselves.
		Assert.Equal((5, 500), (Js(1).ItemID, Js(1).ItemStack));
		Assert.Same(contenedor.transform.GetChild(2).gameObject, cofre.objetosCofre[2].Slot);
		cofre.objetosCofre[2].iD = 7;
		cofre.objetosCofre[2].cantidadSlot = 3;
		Host.Frame();
		Assert.Equal((7, 3), (Js(2).ItemID, Js(2).ItemStack));
	}
}
