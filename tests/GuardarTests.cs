/*
 * Saves game state with the f2 key and reads it back with f3, checking that each value returns
 * after being overwritten. Every test writes a file under the Saves folder of carpeta, which
 * Guardado checks for. Two tests call Reiniciar and rebuild the scene to check that a fresh launch
 * loads the saved data at start without f3. The last test also covers the key-value store
 * customSaveLoad.
 */
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GuardarTests : Prueba
{
	/// <summary>
	/// Both lookups run on each access, so after Reiniciar they find the objects of the rebuilt
	/// scene.
	/// </summary>
	static GameObject Scripts => GameObject.Find("Scripts");
	static Transform Jugador => GameObject.Find("FPSController").transform;
	/// <summary>
	/// Only checks that the file exists. Its content is checked by loading it back.
	/// </summary>
	bool Guardado(string archivo) => File.Exists(Path.Combine(carpeta, "Saves", archivo));

	[Fact]
	public void GuardarYCargarLaPartida()
	{
		Principal();
		EnviarMsgCof enviar = Scripts.AddComponent<EnviarMsgCof>();
		InventarioCofre cofre = Cofre(2, new Vector3(3, 0, 4), null);
		cofre.objetosCofre[1].iD = 2;
		cofre.objetosCofre[1].cantidadSlot = 6;
		Shoot pistola = En<Shoot>("FPSController/FirstPersonCharacter/PistolaM9/PorDondeSaleLaBala");
		Host.Frame();
		Poner(0, 1, 5);
		Bd.objetosMochila[2].iD = 13;
		Bd.objetosMochila[2].cantidadSlot = 3;
		Scripts.GetComponent<Craftear>().Creditos = 77;
		En<Image>("HUD/PS_BAR").fillAmount = 0.5f;
		Jugador.position = new Vector3(5, 1, 7);
		Scripts.GetComponent<CambiarCalidad>().GraficosActual = 4;
		(pistola.Municion, pistola.Cargadores) = (10, 2);
		Host.Frame();
		// GuardarCofresInv stores the chest contents before f2 writes DatosGuardados.dat. The
		// values set above are what the load must bring back: the hotbar, backpack slot 2,
		// credits, the PS_BAR fill, position, graphics level and ammo.
		enviar.GuardarCofresInv();
		Host.Frame("f2");
		Assert.True(Guardado("DatosGuardados.dat"));

		// Each saved value is overwritten with something else, so the f3 checks can only pass if
		// the load restores them.
		Poner(0, 0, 0);
		Bd.objetosMochila[2].iD = 0;
		Scripts.GetComponent<Craftear>().Creditos = 0;
		En<Image>("HUD/PS_BAR").fillAmount = 1;
		Jugador.position = new Vector3(0, 1, 0);
		Scripts.GetComponent<CambiarCalidad>().GraficosActual = 0;
		(pistola.Municion, pistola.Cargadores) = (0, 0);
		Host.Frame("f3");
		Assert.Equal(((1, 5), (13, 3), 77), (Slot(0), SlotMochila(2), Scripts.GetComponent<Craftear>().Creditos));
		Assert.Equal(0.5f, En<Image>("HUD/PS_BAR").fillAmount, 3);
		Assert.Equal(new Vector3(5, 1, 7), Jugador.position);
		// Loading the graphics level also applies it, so QualitySettings reports 4.
		Assert.Equal((4, 4, 10, 2), (Scripts.GetComponent<CambiarCalidad>().GraficosActual, QualitySettings.GetQualityLevel(), pistola.Municion, pistola.Cargadores));

		// A new launch loads at start; the chest at the same place gets its slots back at its Start.
		Reiniciar();
		// Reiniciar drops the scene. The chest is rebuilt at the same position (3, 0, 4), and one
		// frame later its slot 1 holds (2, 6) again with no f3 press.
		Principal();
		InventarioCofre otro = Cofre(2, new Vector3(3, 0, 4), null);
		Host.Frame();
		Assert.Equal(((2, 6), (1, 5), 77), (SlotCofre(otro, 1), Slot(0), Scripts.GetComponent<Craftear>().Creditos));
	}

	[Fact]
	public void GuardarElInventario()
	{
		Principal();
		// GuardaInventario saves the hotbar and backpack to DatosInventario.dat. Only iD is set on
		// backpack slot 1, and the load restores it.
		Scripts.AddComponent<GuardaInventario>();
		Poner(4, 2, 7);
		Bd.objetosMochila[1].iD = 1;
		Host.Frame("f2");
		Assert.True(Guardado("DatosInventario.dat"));
		Poner(4, 0, 0);
		Bd.objetosMochila[1].iD = 0;
		Host.Frame("f3");
		Assert.Equal(((2, 7), 1), (Slot(4), Bd.objetosMochila[1].iD));
	}

	[Fact]
	public void GuardarLosCreditos()
	{
		Principal();
		Scripts.AddComponent<GuardarCreditos>();
		Craftear craftear = Scripts.GetComponent<Craftear>();
		craftear.Creditos = 321;
		Host.Frame("f2");
		Assert.True(Guardado("DatosCreditos.dat"));
		craftear.Creditos = 5;
		Host.Frame("f3");
		Assert.Equal(321, craftear.Creditos);
	}

	[Fact]
	public void GuardarLaPosicionDelJugador()
	{
		// No Principal runs here. GuardarPosDelJugador works on its own object's transform, and
		// after f3 it also holds the loaded z in JugadorPosiZ.
		GameObject jugador = new GameObject("Jugador");
		GuardarPosDelJugador guardar = jugador.AddComponent<GuardarPosDelJugador>();
		jugador.transform.position = new Vector3(2, 3, 4);
		Host.Frame("f2");
		Assert.True(Guardado("DatosJugadorPos.dat"));
		jugador.transform.position = Vector3.zero;
		Host.Frame("f3");
		Assert.Equal(new Vector3(2, 3, 4), jugador.transform.position);
		Assert.Equal(4f, guardar.JugadorPosiZ);
	}

	[Fact]
	public void GuardarListasDeItems()
	{
		Test01 test = new GameObject("Test").AddComponent<Test01>();
		// Guardar writes Item, and Cargar reads it into Item2 entry by entry and slot by slot.
		test.Item.Add(new Test01.Items { Nombre = "Cofre", Slots = new[] { new Test01.ItemSlots { Cantidad = 3, Id = 7 }, new Test01.ItemSlots { Cantidad = 1, Id = 2 } } });
		// Item2 holds more slots and entries than were saved: those keep what they hold.
		test.Item2.Add(new Test01.Items { Slots = new[] { new Test01.ItemSlots(), new Test01.ItemSlots(), new Test01.ItemSlots { Id = 4 } } });
		test.Item2.Add(new Test01.Items { Slots = new[] { new Test01.ItemSlots { Id = 5 } } });
		// Item2[0] has three slots but only two were saved, and Item2[1] has no saved entry. So
		// slot 2 keeps Id 4 and entry 1 keeps Id 5.
		test.Guardar();
		Assert.True(Guardado("DatosGuardadosCof.dat"));
		test.Cargar();
		Assert.Equal((3, 7, 1, 2), (test.Item2[0].Slots[0].Cantidad, test.Item2[0].Slots[0].Id, test.Item2[0].Slots[1].Cantidad, test.Item2[0].Slots[1].Id));
		Assert.Equal((4, 5), (test.Item2[0].Slots[2].Id, test.Item2[1].Slots[0].Id));
	}

	/// <summary>
	/// Objects made here differ only by name and tag. Below, the Respawn one is replaced by a
	/// loaded copy, the Player one is moved back, and the Untagged one is left alone.
	/// </summary>
	static GameObject Guardable(string nombre, string tag)
	{
		GameObject g = new GameObject(nombre) { tag = tag };
		g.AddComponent<BoxCollider>();
		return g;
	}

	[Fact]
	public void GuardarYCargarObjetos()
	{
		// Prefabs are registered as resources under Caja and Heroe. The box saved as Caja(Clone)
		// comes back as an object named Caja.
		Host.Resource("Caja", Host.Prefab(Guardable("Caja", "Respawn")));
		Host.Resource("Heroe", Host.Prefab(Guardable("Heroe", "Player")));
		GameObject caja = Guardable("Caja(Clone)", "Respawn");
		caja.transform.position = new Vector3(4, 0, 5);
		caja.transform.rotation = Quaternion.Euler(0, 45, 0);
		caja.transform.localScale = new Vector3(2, 2, 2);
		Guardable("Heroe", "Player").transform.position = new Vector3(1, 2, 3);
		GameObject fijo = Guardable("Arbol", "Untagged");
		new GameObject("Guardado").AddComponent<launcherSaveLoad>();
		Host.Frame("f2");
		Assert.True(Guardado("DatosObjetosGuardados.reg") && Guardado("DatosObjetosGuardados.dat"));
		caja.transform.position = Vector3.zero;
		// Single needs exactly one Respawn-tagged object one frame after f3. So the old box must
		// be gone and only the loaded one left.
		Host.Frame("f3");
		Host.Frame();
		GameObject nueva = GameObject.FindGameObjectsWithTag("Respawn").Single();
		Assert.NotSame(caja, nueva);
		Assert.Equal("Caja", nueva.name);
		Assert.Equal((new Vector3(4, 0, 5), new Vector3(2, 2, 2)), (nueva.transform.position, nueva.transform.localScale));
		Assert.Equal(45f, nueva.transform.rotation.eulerAngles.y, 3);
		// The Player object is found at its saved position, and the untagged tree still exists.
		Assert.Equal(new Vector3(1, 2, 3), GameObject.FindWithTag("Player").transform.position);
		Assert.True(fijo);

		// A new launch loads the objects at start.
		Reiniciar();
		// The resources are registered again after Reiniciar. One frame after the loader is added,
		// the box is back at (4, 0, 5) without f3.
		Host.Resource("Caja", Host.Prefab(Guardable("Caja", "Respawn")));
		Host.Resource("Heroe", Host.Prefab(Guardable("Heroe", "Player")));
		new GameObject("Guardado").AddComponent<launcherSaveLoad>();
		Host.Frame();
		Assert.Equal(new Vector3(4, 0, 5), GameObject.FindWithTag("Respawn").transform.position);

		// Values saved by key after that load.
		customSaveLoad.guardar("entero", 42);
		// Each value keeps its type through guardar_archivo and cargar_archivo: int, float,
		// double, bool and string come back as they were. An unknown key gives null.
		customSaveLoad.guardar("real", 1.5f);
		customSaveLoad.guardar("doble", 2.25);
		customSaveLoad.guardar("si", true);
		customSaveLoad.guardar("texto", "hola");
		customSaveLoad.guardar_archivo("Claves");
		customSaveLoad.cargar_archivo("Claves");
		Assert.Equal(new object[] { 42, 1.5f, 2.25, true, "hola", null }, new[] { "entero", "real", "doble", "si", "texto", "nada" }.Select(customSaveLoad.cargar));
	}
}
