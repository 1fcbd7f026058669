/*
 * Checks the menu components: the graphics quality buttons, scene loading and quitting, the canvas
 * camera, and the donation store. The store declines payments until PayForTest is called. Results
 * are read from QualitySettings, the active scene, Host and the lines the store writes to the log.
 */
using System;
using System.Linq;
using System.Reflection;
using CompleteProject;
using StandIn;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

public class MenusTests : Prueba
{
	[Fact]
	public void CalidadGrafica()
	{
		CambiarCalidad calidad = new GameObject("Menu").AddComponent<CambiarCalidad>();
		// Each button sets both the engine quality level and GraficosActual. Level 2 has no
		// button.
		foreach (var (boton, nivel) in new (Action, int)[] { (calidad.GraficosMuyBajos, 0), (calidad.GraficosBajos, 1),
			(calidad.GraficosNormal, 3), (calidad.GraficosBuenos, 4), (calidad.GraficosFantasticos, 5) })
		{
			boton();
			Assert.Equal((nivel, nivel), (QualitySettings.GetQualityLevel(), calidad.GraficosActual));
		}
		// A level changed from outside is set back to GraficosActual, 5, on the next frame.
		QualitySettings.SetQualityLevel(2);
		Host.Frame();
		Assert.Equal(5, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void EscenasYSalir()
	{
		// Loading a scene removes the menu object that asked for it. CargarEscena loads build
		// index 0.
		foreach (var (boton, escena) in new (Action<NuevoNivel>, string)[] { (n => n.NivelGrande(), "Escena"), (n => n.NivelPequeño(), "Escena1"), (n => n.JuegosDelHambre(), "Offline") })
		{
			boton(new GameObject("Menu").AddComponent<NuevoNivel>());
			Host.Frame();
			Assert.Null(GameObject.Find("Menu"));
			Assert.Equal(escena, SceneManager.GetActiveScene().name);
		}
		new GameObject("Menu").AddComponent<CargarEscena>().CargarNivel();
		Host.Frame();
		Assert.Equal((0, null), (SceneManager.GetActiveScene().buildIndex, GameObject.Find("Menu")));
		Assert.False(Host.QuitRequested);
		new GameObject("Menu").AddComponent<NuevoNivel>().CerrarJuego();
		Assert.True(Host.QuitRequested);

		// On its first frame, CanvasCamara sets the canvas worldCamera to the camera tagged
		// MainCamera.
		Camera cam = new GameObject("Camara") { tag = "MainCamera" }.AddComponent<Camera>();
		Canvas canvas = new GameObject("Canvas").AddComponent<Canvas>();
		canvas.gameObject.AddComponent<CanvasCamara>();
		Host.Frame();
		Assert.Same(cam, canvas.worldCamera);
	}

	[Fact]
	public void DonacionesNoPagadas()
	{
		// A fresh launch: the store was never initialised.
		foreach (string campo in new[] { "m_StoreController", "m_StoreExtensionProvider" })
			typeof(Purchaser).GetField(campo, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		// Purchaser keeps its store in static fields, so they are cleared first. The first Donar1
		// fails as not initialized, and one frame later initialisation passes.
		Purchaser tienda = new GameObject("Tienda").AddComponent<Purchaser>();
		tienda.Donar1();
		Assert.Equal("BuyProductID FAIL. Not initialized.", log.Last());
		Host.Frame();
		Assert.Equal("OnInitialized: PASS", log.Last());
		log.Clear();
		// Every donation logs its start and then the declined payment, for ids dono1consumable to
		// dono50consumable, and no ProcessPurchase line appears.
		tienda.Donar1(); tienda.Donar10(); tienda.Donar15(); tienda.Donar20(); tienda.Donar50();
		Assert.Equal(new[] { 1, 10, 15, 20, 50 }.SelectMany(n => new[] {
			$"Purchasing product asychronously: 'Dono {n} USD'",
			$"OnPurchaseFailed: FAIL. Product: 'dono{n}consumable', PurchaseFailureReason: PaymentDeclined" }), log);
		Assert.DoesNotContain(log, l => l.StartsWith("ProcessPurchase"));
		tienda.RestorePurchases();
		Assert.Equal("RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer", log.Last());

		// After PayForTest the next purchase goes through and logs ProcessPurchase.
		StandInStore.PayForTest();
		tienda.Donar50();
		Assert.Equal("ProcessPurchase: PASS. Product: 'Dono 50 USD'", log.Last());
	}
}
