/*
 * Checks the hotbar and backpack from the player's side: picking up, choosing slots, dropping, the
 * slot display, opening the backpack and the cursor lock. The first test runs the whole program on
 * scripted console input and reads the text frames it prints. The rest build the scene with
 * Principal and drive it with Host key frames or direct calls. Slot contents are compared as (id,
 * count) pairs.
 */
using System;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventarioTests : Prueba
{
	/// <summary>
	/// Path of the first-person camera, where Sonidos counts played sounds and the depth-of-field
	/// effect lives.
	/// </summary>
	const string Camara = "FPSController/FirstPersonCharacter";

	[Fact]
	public void ElJuegoArrancaYSeJuegaConTeclas()
	{
		StringWriter salida = new StringWriter();
		TextWriter antes = Console.Out;
		// The three input lines e, e and tab each drive one frame. Console.Out is restored in
		// finally even if Main throws.
		Console.SetIn(new StringReader("e\ne\ntab\n"));
		Console.SetOut(salida);
		try { Program.Main(); } finally { Console.SetOut(antes); }
		// Splitting on the "== " header leaves the text before the first header at index 0. So
		// frames[1] is the first frame and frames[4] the one after tab.
		string[] frames = salida.ToString().Split("== ");
		Assert.Contains("Barra:   >[] []", frames[1]);
		Assert.Contains("Mira:    Madera [3] Pulsa Recoger", frames[1]);
		// The first e takes the 3 wood in view and the second takes 2 more, making 5. The backpack
		// line only appears after tab.
		Assert.Contains(">[Madera 3]", frames[2]);
		Assert.Contains(">[Madera 5]", frames[3]);
		Assert.DoesNotContain("Mochila:", frames[3]);
		Assert.Contains("Mochila:  [] []", frames[4]);
		Assert.Contains("$ 100", frames[4]);
	}

	[Fact]
	public void RecogerConLaTeclaOElBoton()
	{
		Principal();
		Host.Frame("e");
		Assert.Equal((1, 3), Slot(0));
		// Coger picks up the same way as the e key. Two pickups play two sounds and leave no
		// object named Madera.
		Inv.Coger();
		Host.Frame();
		Assert.Equal((1, 5), Slot(0));
		Assert.Equal(2, Sonidos(Camara));
		Assert.DoesNotContain(GameObject.FindObjectsOfType<Name>(), n => n.name == "Madera");
	}

	[Fact]
	public void ReglasDeRecogida()
	{
		Principal();
		// The search starts at the selected slot and wraps around; a stack is topped up to maxStack and
		// the rest of the Stack goes to the first empty slot from 8 on.
		Inv.numSlot = 8;
		// Slot 8 is selected and holds another item, while slot 0 has 9 wood. The 3 picked up top
		// slot 0 to 10, and the other 2 go to slot 1, the first empty slot after wrapping past 8.
		Poner(8, 2, 1);
		Poner(0, 1, 9);
		Host.Frame("e");
		Assert.Equal(((1, 10), (1, 2)), (Slot(0), Slot(1)));
		// Slot 0 is full, so the next 2 wood join slot 1: 2 + 2 = 4.
		Host.Frame("e");
		Assert.Equal((1, 4), Slot(1));
		Host.Frame("e");
		Assert.Equal((7, 0), Slot(2)); // non-stackable: an empty slot, count 0
		// With all nine hotbar slots full, the next pickup, 2 of item 13, goes to backpack slot 0.
		for (int i = 0; i < 9; i++) Poner(i, 2, 10);
		Host.Frame("e");
		Assert.Equal((13, 2), SlotMochila(0));
	}

	[Fact]
	public void ElegirSlot()
	{
		Principal();
		// Number keys are one-based, so key 3 selects index 2.
		Host.Frame("3");
		Assert.Equal(2, Inv.numSlot);
		Host.Frame("3");
		Assert.Equal(1, Sonidos(Camara)); // the same slot again: no sound
		Inv.numSlot = 8;
		// Scrolling wraps both ways: down from 8 gives 0 and up from 0 gives 8. The arrow buttons
		// do not wrap, so FlechaMas at 8 stays at 8.
		Host.Scroll(-1);
		Assert.Equal(0, Inv.numSlot);
		Host.Scroll(1);
		Assert.Equal(8, Inv.numSlot);
		SelSlotFlecha flechas = new GameObject("Flechas").AddComponent<SelSlotFlecha>();
		flechas.Inv = Inv;
		flechas.FlechaMas();
		Assert.Equal(8, Inv.numSlot);
		flechas.FlechaMenos();
		Assert.Equal(7, Inv.numSlot);
	}

	[Fact]
	public void SoltarUnoTodoElStackONoStackeable()
	{
		Principal();
		Poner(0, 1, 5);
		Poner(1, 7, 0);
		Transform cam = GameObject.Find(Camara).transform;
		// The q key drops one wood from slot 0, one unit in front of the camera, thrown forward at
		// 200 units per second.
		Host.Frame("q");
		Assert.Equal((1, 4), Slot(0));
		GameObject uno = GameObject.Find("Madera(Clone)");
		Assert.Equal(cam.position + cam.forward, uno.transform.position);
		Assert.Equal(cam.forward * 200, uno.GetComponent<Rigidbody>().velocity);
		// With left shift held, q drops the rest as a single object with Stack 4.
		Host.Frame("q", "left shift");
		Assert.Equal((0, 0), Slot(0));
		Assert.Contains(GameObject.FindObjectsOfType<Stacks>(), s => s.name == "Madera(Clone)" && s.Stack == 4);
		// Drop throws a non-stackable item, kept with count 0, as one object. A slot holding one
		// item ends empty after Drop.
		Host.Frame("2");
		Inv.Drop();
		Assert.Equal((0, 0), Slot(1));
		Assert.NotNull(GameObject.Find("Hacha(Clone)"));
		Poner(2, 1, 1);
		Inv.numSlot = 2;
		Inv.Drop();
		Assert.Equal((0, 0), Slot(2));
	}

	[Fact]
	public void AbrirYCerrarLaMochila()
	{
		Principal();
		GameObject mochila = Inv.GetComponent<ProceduralSlots>().slotMochilaList[0].transform.parent.gameObject;
		Assert.False(mochila.activeSelf);
		// The backpack opens a frame after tab, and on the frame after that time is paused with
		// deltaTime 0. Calling mochila closes it, and time runs again.
		Host.Frame("tab");
		Host.Frame();
		Assert.Equal(InventarioManager.State.Mochila, Inv.estado);
		Assert.True(mochila.activeSelf);
		Assert.True(En<UnityStandardAssets.ImageEffects.DepthOfFieldDeprecated>(Camara).enabled);
		Host.Frame();
		Assert.Equal(0f, Time.deltaTime);
		Inv.mochila();
		Host.Frames(2);
		Assert.Equal(InventarioManager.State.Normal, Inv.estado);
		Assert.False(mochila.activeSelf);
		Assert.False(En<UnityStandardAssets.ImageEffects.DepthOfFieldDeprecated>(Camara).enabled);
		Assert.True(Time.deltaTime > 0);
	}

	[Fact]
	public void LaPantallaDelInventarioSigueAJugadorBD2()
	{
		Principal();
		// The slot UI is built at start with 9 hotbar children and 12 backpack children, leaving
		// no unnamed object behind.
		Assert.Equal(9, GameObject.Find("Inventario/Slots Container").transform.childCount);
		Assert.Equal(12, Inv.GetComponent<ProceduralSlots>().slotMochilaList[0].transform.parent.childCount);
		Assert.Null(GameObject.Find("New Game Object"));
		Poner(0, 1, 5);
		Poner(1, 7, 0);
		Bd.objetosMochila[11].iD = 2;
		Bd.objetosMochila[11].cantidadSlot = 3;
		Inv.numSlot = 1;
		Host.Frame();
		ProceduralSlots ui = Inv.GetComponent<ProceduralSlots>();
		// After one frame the display follows the data. A stack shows its icon and count, a
		// non-stackable item its icon without a count, and an empty slot neither. The selected
		// slot 1 takes the active color.
		Assert.Equal(("Madera", true, "5", true), (ui.iconoList[0].sprite.name, ui.iconoList[0].enabled, ui.textList[0].text, ui.textList[0].enabled));
		Assert.Equal(("Hacha", false), (ui.iconoList[1].sprite.name, ui.textList[1].enabled));
		Assert.False(ui.iconoList[2].enabled);
		Assert.False(ui.textList[2].enabled);
		Assert.Equal(("Piedra", "3"), (ui.iconoMochilaList[11].sprite.name, ui.textMochilaList[11].text));
		Assert.Equal(EscenaPrincipal.SlotActivo, ui.slotList[1].color);
		Assert.Equal(EscenaPrincipal.SlotInactivo, ui.slotList[0].color);
	}

	[Fact]
	public void BloquearYLiberarElCursor()
	{
		Principal();
		Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
		// The c key toggles the lock and escape frees it. After c and tab the cursor ends free
		// while the backpack is open.
		Host.Frame("c");
		Assert.Equal((CursorLockMode.None, true), (Cursor.lockState, Cursor.visible));
		Host.Frame("c");
		Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
		Host.Frame("escape");
		Assert.Equal((CursorLockMode.None, true), (Cursor.lockState, Cursor.visible));
		Host.Frame("c");
		Host.Frame("tab");
		Host.Frame();
		Assert.Equal((CursorLockMode.None, true), (Cursor.lockState, Cursor.visible));
	}
}
