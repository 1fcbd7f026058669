// The host's side of the stand-in engine (not Unity API): what the Unity editor and player do around
// the scripts. It clears the scene, runs frames holding the keys a player holds, marks prefabs and
// Resources assets, and drags one UI object onto another as a mouse does.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace StandIn
{
	public static class Host
	{
		/// <summary>Real seconds each frame lasts; game time is this times Time.timeScale.</summary>
		public static float FrameTime = 0.02f;

		public static string DataPath { get => Application.dataPath; set => Application.dataPath = value; }
		public static bool QuitRequested => Application.saliendo;

		/// <summary>An empty scene, time at 0 and the engine's settings as at launch.</summary>
		public static void Reset()
		{
			Motor.Limpiar();
			Time.tiempo = 0; Time.frameCount = 0; Time.timeScale = 1; Time.deltaTimeFrame = 0;
			Input.Soltar(); Input.mousePosition = Vector3.zero;
			Cursor.lockState = CursorLockMode.None; Cursor.visible = true;
			QualitySettings.SetQualityLevel(0);
			Application.Limpiar();
			Application.dataPath = Environment.CurrentDirectory;
			Resources.assets.Clear();
			UnityEngine.SceneManagement.SceneManager.Cargar("", 0);
			UnityEngine.Purchasing.StandInStore.Limpiar();
		}

		/// <summary>One frame with these keys going down, named as Unity names them ("e", "1", "f2", "left shift").</summary>
		public static void Frame(params string[] keys)
		{
			Input.teclas.UnionWith(keys);
			Motor.Frame(FrameTime);
		}

		/// <summary>One frame with the mouse wheel turned (negative: down).</summary>
		public static void Scroll(float wheel)
		{
			Input.rueda = wheel;
			Motor.Frame(FrameTime);
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
		public static void Seconds(float s) => Frames((int)Math.Ceiling(s / FrameTime - 1e-4));

		/// <summary>Makes the object (with its children) an asset: out of the scene, copied into it by Instantiate.</summary>
		public static GameObject Prefab(GameObject g) { Motor.HacerAsset(g); return g; }

		/// <summary>Puts an asset where Resources.Load finds it.</summary>
		public static void Resource(string path, UnityEngine.Object asset) => Resources.assets[path] = asset;

		/// <summary>Begin and drag on the source, a frame, drop on the target, end on the source; each goes to the
		/// nearest object up the hierarchy that handles it, as the event system does.</summary>
		public static void Drag(GameObject source, GameObject target)
		{
			PointerEventData e = new PointerEventData();
			Enviar<IBeginDragHandler>(source, h => h.OnBeginDrag(e));
			Enviar<IDragHandler>(source, h => h.OnDrag(e));
			Frame();
			Enviar<IDropHandler>(target, h => h.OnDrop(e));
			Enviar<IEndDragHandler>(source, h => h.OnEndDrag(e));
		}

		static void Enviar<T>(GameObject g, Action<T> accion)
		{
			for (Transform t = g.transform; !(t is null); t = t.parent)
			{
				T[] manejadores = t.gameObject.componentes.OfType<T>().ToArray();
				foreach (T h in manejadores) Motor.Proteger(() => accion(h));
				if (manejadores.Length > 0) return;
			}
		}
	}
}
