using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

// The engine's state is shared: tests run one at a time, each from a cleared scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, saves under a folder of its own, and fails if a script threw.</summary>
public abstract class Prueba : IDisposable
{
	protected readonly List<string> log = new List<string>();
	readonly List<string> errores = new List<string>();
	protected readonly string carpeta = Path.Combine(Path.GetTempPath(), "pruebas-juego-" + Guid.NewGuid().ToString("N"));

	protected Prueba()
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
}
