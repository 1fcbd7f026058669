using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is shared: tests run one at a time, each from a cleared scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, saves under a folder of its own, and fails if a script threw.</summary>
public abstract class Prueba : IDisposable
{
	protected readonly List<string> log = new List<string>();
	readonly List<string> errores = new List<string>();
	protected readonly string carpeta = Path.Combine(Path.GetTempPath(), "pruebas-juego-" + Guid.NewGuid().ToString("N"));

	protected Prueba() => Reiniciar();

	/// <summary>A new launch of the game: an empty scene, the same save folder.</summary>
	protected void Reiniciar()
	{
		Host.Reset();
		Host.DataPath = carpeta;
		Application.logMessageReceived += (m, pila, tipo) => (tipo == LogType.Exception ? errores : log).Add(m);
	}

	public virtual void Dispose()
	{
		if (Directory.Exists(carpeta)) Directory.Delete(carpeta, true);
		Assert.Empty(errores);
	}

	/// <summary>The main scene of the start, after its first frame.</summary>
	protected static void Principal()
	{
		EscenaPrincipal.Construir();
		Host.Frame();
	}

	protected static T En<T>(string ruta) => GameObject.Find(ruta).GetComponent<T>();
	protected static JugadorBD2 Bd => En<JugadorBD2>("Scripts");
	protected static InventarioManager Inv => En<InventarioManager>("Scripts");

	protected static void Poner(int slot, int id, int cantidad)
	{
		Bd.objetos[slot].iD = id;
		Bd.objetos[slot].cantidadSlot = cantidad;
	}

	protected static (int, int) Slot(int i) => (Bd.objetos[i].iD, Bd.objetos[i].cantidadSlot);
	protected static (int, int) SlotMochila(int i) => (Bd.objetosMochila[i].iD, Bd.objetosMochila[i].cantidadSlot);
	protected static int Sonidos(string ruta) => En<AudioSource>(ruta).oneShots.Count;

	/// <summary>A chest as the scene holds it: tag Cofre, InventarioCofre, and its slots under the menu given
	/// (SlotCofreInfo with an icon that DragManager drags, and a count text); one save entry.</summary>
	protected static InventarioCofre Cofre(int slots, Vector3 posicion, GameObject menu)
	{
		GameObject cofre = EscenaPrincipal.Objeto("Cofre", null, posicion);
		cofre.tag = "Cofre";
		InventarioCofre inv = cofre.AddComponent<InventarioCofre>();
		inv.SlotsContainer = EscenaPrincipal.Objeto("SlotsCofre", (menu ?? cofre).transform);
		for (int i = 0; i < slots; i++)
		{
			inv.objetosCofre.Add(new InventarioCofre.ObjetosEnCofre());
			SlotCofreInfo info = EscenaPrincipal.Objeto("Slot" + i, inv.SlotsContainer.transform).AddComponent<SlotCofreInfo>();
			info.InvCofre = inv;
			info.SlotID = i;
			info.tipoInv = 2;
			info.Icono = EscenaPrincipal.Objeto("Icono", info.transform);
			info.Icono.AddComponent<Image>();
			info.Icono.AddComponent<DragManager>().InvCofre = inv;
			info.Stack = EscenaPrincipal.Texto("Stack", info.transform);
		}
		inv.ObjetosCofreGuardar.Add(new GuardarDatos.DatosCofre { Slots = Enumerable.Range(0, slots).Select(_ => new GuardarDatos.DatosCofreSlot()).ToArray() });
		return inv;
	}

	protected static (int, int) SlotCofre(InventarioCofre c, int i) => (c.objetosCofre[i].iD, c.objetosCofre[i].cantidadSlot);
}
