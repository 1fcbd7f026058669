/*
 * Drives the crafting, building, consuming and equipping code through frames of the scene that
 * Principal builds, then checks slots, credits, bar fills and object states. Slot and SlotMochila
 * give (id, count) pairs, and Poner fills a hotbar slot with an id and a count. The building test
 * runs a preview object with its Cubo through several frames and key presses. The crafting tests
 * cover three paths: buying with credits, the timed material craft of ScriptCraftear, and the
 * recipe list of ScriptCraftear2.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CrafteoTests : Prueba
{
	/// <summary>
	/// The object is looked up by name on every access, so each test finds the one in the scene it
	/// has just built.
	/// </summary>
	static GameObject Scripts => GameObject.Find("Scripts");

	[Fact]
	public void UsarUnConsumible()
	{
		Principal();
		Image hambre = En<Image>("HUD/HA_BAR");
		Poner(0, 13, 2);
		// A fill of 0.96 counts as nearly full, so the first use leaves the stack of item 13 at 2.
		hambre.fillAmount = 0.96f;
		Inv.UsarItem();
		Assert.Equal((13, 2), Slot(0)); // the bar is nearly full: nothing used
		// From 0.5, one use adds 0.3 to reach 0.8 and takes one item from the stack. The next use
		// would reach 1.1, but the fill stops at 1, and the last item leaves the slot at (0, 0).
		hambre.fillAmount = 0.5f;
		Inv.UsarItem();
		Assert.Equal((0.8f, (13, 1)), (hambre.fillAmount, Slot(0)));
		Inv.UsarItem();
		Assert.Equal((1f, (0, 0)), (hambre.fillAmount, Slot(0)));
	}

	[Fact]
	public void EquiparArmaOHerramienta()
	{
		Principal();
		GameObject hacha = EscenaPrincipal.Objeto("Hacha", GameObject.Find("FPSController/FirstPersonCharacter").transform);
		hacha.SetActive(false);
		// The axe joins ArmasUsables under iD 7, so item 7 in the selected slot activates it. The
		// pistol, entry 0, stays inactive.
		Inv.ArmasUsables = Inv.ArmasUsables.Append(new InventarioManager.Armas { Nombre = "Hacha", iD = 7, Objeto = hacha }).ToArray();
		GameObject pistola = Inv.ArmasUsables[0].Objeto;
		Poner(0, 7, 0);
		Inv.ArmaOHerramienta();
		Assert.Equal((true, false), (hacha.activeSelf, pistola.activeSelf));
		// Slot 1 is empty, so a second call to ArmaOHerramienta leaves every weapon inactive.
		Inv.numSlot = 1;
		Inv.ArmaOHerramienta();
		Assert.Equal((false, false), (hacha.activeSelf, pistola.activeSelf));
	}

	[Fact]
	public void Construir()
	{
		Principal();
		// Turning the player 180 degrees points the camera toward -z, where the rock at z = -1.2
		// overlaps the preview.
		GameObject.Find("FPSController").transform.rotation = Quaternion.Euler(0, 180, 0);
		GameObject pared = EscenaPrincipal.Objeto("Pared");
		pared.AddComponent<BoxCollider>();
		Host.Prefab(pared);
		GameObject vista = EscenaPrincipal.Objeto("Vista");
		Material color = vista.AddComponent<Renderer>().material;
		Cubo cubo = vista.AddComponent<Cubo>();
		// Only objects named in SiChocaPuedeConstruir let the preview be placed. The rock is not
		// listed, so it blocks.
		cubo.SiChocaPuedeConstruir = new[] { "Suelo", "Pared" };
		cubo.ConstruirEnTerreno = cubo.Rotable = true;
		cubo.Rotacion = 90;
		vista.SetActive(false);
		// Item 14 links the preview (Spawn) to the prefab that gets built. The preview shows once
		// item 14 is in the selected slot.
		Inv.spawn = new[] { new InventarioManager.SpawnObj { Nombre = "Pared", iD = 14, Spawn = vista, Prefab = pared } };
		GameObject roca = EscenaPrincipal.Objeto("Roca", null, new Vector3(0, 1.2f, -1.2f));
		roca.AddComponent<BoxCollider>();
		Poner(0, 14, 2);
		// Three frames let the preview appear and test its overlap. Red means blocked, and the e
		// press then builds nothing, as the unchanged (14, 2) shows.
		Host.Frames(3);
		Assert.True(vista.activeSelf);
		Assert.Equal((1f, 0f), (color.color.r, color.color.g)); // red on an object not listed
		Host.Frame("e");
		Assert.Equal((14, 2), Slot(0));
		Object.Destroy(roca);
		// With the rock gone the preview turns translucent green (alpha 0.3). With
		// ConstruirEnTerreno set, it rests at ground height y = 0.
		Host.Frames(3);
		Assert.Equal((0f, 1f, 0.3f), (color.color.r, color.color.g, color.color.a));
		Assert.Equal(0f, vista.transform.position.y, 3);
		// Building puts the new wall at the preview position and takes one item, so (14, 2)
		// becomes (14, 1).
		Host.Frame("e");
		GameObject puesta = GameObject.Find("Pared");
		Assert.Equal(vista.transform.position, puesta.transform.position);
		Assert.Equal((14, 1), Slot(0));
		Host.Frames(2);
		// The preview now overlaps the built wall, which is a listed object, so it snaps to that
		// wall. The r key adds Rotacion, 90 degrees, to its y angle.
		Host.Frame("r");
		Assert.Equal(puesta.transform.position, vista.transform.position); // snapped to the listed object
		Assert.Equal(90f, vista.transform.rotation.eulerAngles.y, 3);
		Host.Frame();
		// ConstruirConBoton builds without the key, and the second wall keeps the 90 degree turn.
		// Using the last item empties the slot and hides the preview on the next frame.
		Inv.ConstruirConBoton();
		Assert.Equal(2, GameObject.FindObjectsOfType<BoxCollider>().Count(c => c.name == "Pared"));
		Assert.Equal(90f, GameObject.FindObjectsOfType<BoxCollider>().Last(c => c.name == "Pared").transform.rotation.eulerAngles.y, 3);
		Host.Frame();
		Assert.False(vista.activeSelf);
		Assert.Equal((0, 0), Slot(0));
	}

	[Fact]
	public void CraftearConCreditos()
	{
		Principal();
		Craftear craftear = Scripts.GetComponent<Craftear>();
		// Item 1 stacks to 10, so slot 0 at (1, 10) is full and the crafted item goes onto slot 1,
		// taking it from 4 to 5.
		Poner(0, 1, 10);
		Poner(1, 1, 4);
		// CosteCreditos sets the price of each later Crear. Credits go from 100 to 70 here, then
		// lose 30 twice to reach 10.
		craftear.CosteCreditos(30);
		craftear.Crear(1);
		Assert.Equal(((1, 10), (1, 5), 70), (Slot(0), Slot(1), craftear.Creditos));
		// With all nine hotbar slots full of item 2 at 10, crafted items fill the backpack slots
		// in order.
		for (int i = 0; i < 9; i++) Poner(i, 2, 10);
		craftear.Crear(2);
		craftear.Crear(7);
		Assert.Equal(((2, 1), (7, 1), 10), (SlotMochila(0), SlotMochila(1), craftear.Creditos));
		craftear.Crear(2);
		Assert.Equal(((2, 1), 10), (SlotMochila(0), craftear.Creditos)); // credits short: nothing
		// The credits label only updates on the next frame, as "$ " followed by the amount.
		Host.Frame();
		Assert.Equal("$ 10", En<Text>("HUD/CreditosText").text);

		// One frame runs before the click so the new components have started. The click, with
		// IdObj 3 and Cred 4, ends in the logged line "7".
		GameObject boton = new GameObject("Boton");
		TwoArgs dos = boton.AddComponent<TwoArgs>();
		dos.b = boton.AddComponent<Button>();
		dos.IdObj = 3;
		dos.Cred = 4;
		Host.Frame();
		dos.b.onClick.Invoke();
		Assert.Equal("7", log.Last());
	}

	/// <summary>
	/// Creates a named child of the panel and returns the component added to it. The labels and the
	/// bar below are all built this way.
	/// </summary>
	static T Ui<T>(string nombre, GameObject panel) where T : Component => EscenaPrincipal.Objeto(nombre, panel.transform).AddComponent<T>();

	[Fact]
	public void CraftearConMateriales()
	{
		Principal();
		GameObject panel = EscenaPrincipal.Objeto("Panel");
		ScriptCraftear sc = Scripts.AddComponent<ScriptCraftear>();
		(sc.AbrirPanel, sc.Tecla, sc.BotonCancelar) = (panel, "k", EscenaPrincipal.Objeto("Cancelar", panel.transform));
		(sc.Porciento_TEXT, sc.Tiempo_BAR) = (Ui<Text>("Porciento", panel), Ui<Image>("Barra", panel).gameObject);
		(sc.Madera_TEXT, sc.Piedra_TEXT, sc.Metal_TEXT, sc.Cristal_TEXT) = (Ui<Text>("M", panel), Ui<Text>("P", panel), Ui<Text>("Me", panel), Ui<Text>("C", panel));
		// The panel starts hidden, and the key set in Tecla opens it on the next frame.
		panel.SetActive(false);
		Host.Frame("k");
		Assert.True(panel.activeSelf);
		// QuitarMadera sets a cost of 3 wood, Contador(2) the count behind the bar and the
		// remaining-time text, and DarItem(2) the item given. EstaListo(true) starts the craft,
		// but with only 2 wood it does not advance.
		sc.Madera = 2;
		sc.QuitarMadera(3);
		sc.Contador(2);
		sc.DarItem(2);
		sc.EstaListo(true);
		Host.Frames(10);
		Assert.Equal((0f, (0, 0)), (sc.Tiempo_BAR.GetComponent<Image>().fillAmount, Slot(0))); // short of wood: it waits
		// Once 5 wood are present the craft runs. After 20 frames the bar is at 0.2, and by 105
		// frames the item is in slot 0 and wood is 5 - 3 = 2.
		sc.Madera = 5;
		Host.Frames(20);
		Assert.Equal(0.2f, sc.Tiempo_BAR.GetComponent<Image>().fillAmount, 3);
		Assert.Equal("Creando item quedan 2 segundos", sc.Porciento_TEXT.text);
		Host.Frames(85);
		Assert.Equal(((2, 1), 2, "Madera\n 2"), (Slot(0), sc.Madera, sc.Madera_TEXT.text));
		Assert.Equal("Listo ", sc.Porciento_TEXT.text);
		// After QuitarMateriales, a second run gives another item 2 without taking wood, which
		// stays at 2.
		sc.QuitarMateriales();
		sc.EstaListo(true);
		Host.Frames(105);
		Assert.Equal(((2, 2), 2), (Slot(0), sc.Madera));
	}

	[Fact]
	public void CraftearPorReceta()
	{
		Principal();
		GameObject panel = EscenaPrincipal.Objeto("Panel");
		ScriptCraftear2 sc = Scripts.AddComponent<ScriptCraftear2>();
		(sc.AbrirPanel, sc.Tecla, sc.BotonCancelar) = (panel, "k", EscenaPrincipal.Objeto("Cancelar", panel.transform));
		(sc.Porciento_TEXT, sc.Tiempo_BAR) = (Ui<Text>("Porciento", panel), Ui<Image>("Barra", panel).gameObject);
		// The rope recipe, iD 17, needs 2 of item 1 and 1 of item 18 and takes 1 second.
		sc.Crafteable.Add(new ScriptCraftear2.ItemCrafteable { Nombre = "Cuerda", iD = 17, TiempoEnCrear = 1,
			Material = { new ScriptCraftear2.Materiales { MatID = 1, MatCantidad = 2 }, new ScriptCraftear2.Materiales { MatID = 18, MatCantidad = 1 } } });
		Host.Frame();
		Poner(0, 1, 5);
		// DarItemID picks a recipe by its index in Crafteable. BuscarMateriales starts crafting
		// only when every material is found, and item 18 is missing here.
		sc.DarItemID(0);
		sc.BuscarMateriales();
		Assert.False(sc.Crafteando); // no cloth
		// Item 18 in backpack slot 3 completes the recipe. After 1.1 seconds slot 0 holds 5 - 2 =
		// 3 wood and the backpack slot is empty.
		Bd.objetosMochila[3].iD = 18;
		Bd.objetosMochila[3].cantidadSlot = 1;
		sc.BuscarMateriales();
		Assert.True(sc.Crafteando);
		Host.Seconds(1.1f);
		// An empty hotbar slot comes before the backpack.
		Assert.Equal(((1, 3), (17, 1), (0, 0), (0, 0)), (Slot(0), Slot(1), SlotMochila(0), SlotMochila(3)));

		// Slots 1 to 8 are filled with item 2, so slot 0 with its 3 wood is the only hotbar slot
		// holding a material.
		for (int i = 1; i < 9; i++) Poner(i, 2, 10);
		Bd.objetosMochila[3].iD = 18;
		Bd.objetosMochila[3].cantidadSlot = 3;
		sc.BuscarMateriales();
		// Cancelling right after the start takes no materials and gives no item.
		sc.CancelarCraft(false);
		Host.Seconds(1.1f);
		Assert.Equal(((1, 3), (0, 0)), (Slot(0), SlotMochila(0))); // cancelled
		// The retry completes: slot 0 goes from 3 to 1 and backpack slot 3 from 3 to 2, and the
		// rope lands in the first backpack slot.
		sc.BuscarMateriales();
		Host.Seconds(1.1f);
		// The hotbar is full: the result goes to the backpack.
		Assert.Equal(((1, 1), (17, 1), (18, 2)), (Slot(0), SlotMochila(0), SlotMochila(3)));

		// Also for a tool, when the full hotbar already holds one.
		sc.Crafteable.Add(new ScriptCraftear2.ItemCrafteable { Nombre = "Lanza", iD = 9, TiempoEnCrear = 1,
			Material = { new ScriptCraftear2.Materiales { MatID = 18, MatCantidad = 1 } } });
		// Slot 1 already holds one spear, iD 9. The new spear does not join it but goes to
		// backpack slot 1, the first empty one, and item 18 drops from 2 to 1.
		Poner(1, 9, 1);
		sc.DarItemID(1);
		sc.BuscarMateriales();
		Host.Seconds(1.1f);
		Assert.Equal(((9, 1), (9, 1), (18, 1)), (Slot(1), SlotMochila(1), SlotMochila(3)));

		// A slot short of the wood the recipe asks for keeps it; the slot that was counted pays.
		sc.Crafteable.Add(new ScriptCraftear2.ItemCrafteable { Nombre = "Antorcha", iD = 24, TiempoEnCrear = 1,
			Material = { new ScriptCraftear2.Materiales { MatID = 18, MatCantidad = 1 }, new ScriptCraftear2.Materiales { MatID = 1, MatCantidad = 3 } } });
		// Slot 0 holds 1 wood, fewer than the 3 asked for, so only slot 2 pays, going from 5 to 2.
		// The last item 18 is used up, and the torch takes backpack slot 2.
		Poner(2, 1, 5);
		sc.DarItemID(2);
		sc.BuscarMateriales();
		Host.Seconds(1.1f);
		Assert.Equal(((1, 1), (1, 2), (0, 0), (24, 1)), (Slot(0), Slot(2), SlotMochila(3), SlotMochila(2)));
	}
}
