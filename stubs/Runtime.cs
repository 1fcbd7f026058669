// Stand-in for Unity's runtime services: Time, Input and KeyCode, Debug and the log, Application,
// QualitySettings, Cursor, Screen, Resources and SceneManager. They answer what the host (Host.cs)
// holds for the current frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double tiempo;
		internal static float deltaTimeFrame;
		internal static bool enFixed;
		internal static int frameCount;
		/// <summary>Game time of this frame; inside FixedUpdate the fixed step.</summary>
		public static float deltaTime => enFixed ? fixedDeltaTime : deltaTimeFrame;
		public static float smoothDeltaTime => deltaTime;
		public static float fixedDeltaTime => 0.02f;
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { None, Tab, Alpha1, E, Q, F2, F3, LeftShift }

	public static class Input
	{
		internal static readonly HashSet<string> teclas = new HashSet<string>();
		internal static float rueda;
		public static Vector3 mousePosition { get; internal set; }

		internal static void Soltar() { teclas.Clear(); rueda = 0; }

		/// <summary>The name Unity gives a key: KeyCode.Alpha1 is "1", KeyCode.LeftShift "left shift".</summary>
		internal static string Nombre(KeyCode k)
		{
			string s = k.ToString();
			if (s.StartsWith("Alpha")) return s.Substring(5);
			if (s.StartsWith("Left")) return "left " + s.Substring(4).ToLowerInvariant();
			return s.ToLowerInvariant();
		}

		/// <summary>Each frame the host holds a key is the frame it goes down.</summary>
		public static bool GetKeyDown(string name) => teclas.Contains(name);
		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && GetKeyDown(Nombre(key));
		public static bool GetKey(KeyCode key) => GetKeyDown(key);
		public static float GetAxisRaw(string axisName) => axisName == "Mouse ScrollWheel" ? rueda : 0;
	}

	public enum LogType { Log, Exception }

	public static class Debug
	{
		public static void Log(object message) => Registrar(message == null ? "Null" : message.ToString(), "", LogType.Log);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }

		internal static void Registrar(string mensaje, string pila, LogType tipo)
		{
			Console.WriteLine((tipo == LogType.Log ? "[log] " : "[" + tipo + "] ") + mensaje);
			Application.Avisar(mensaje, pila, tipo);
		}
	}

	public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		internal static void Avisar(string m, string p, LogType t) => logMessageReceived?.Invoke(m, p, t);
		internal static void Limpiar() { logMessageReceived = null; saliendo = false; }

		internal static bool saliendo;
		/// <summary>The working directory unless the host sets it.</summary>
		public static string dataPath { get; internal set; } = Environment.CurrentDirectory;
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static void Quit() => saliendo = true;
		[Obsolete("Use SceneManager.LoadScene")]
		public static void LoadLevel(int index) => SceneManagement.SceneManager.Cargar("", index);
	}

	public static class QualitySettings
	{
		static int nivel;
		public static void SetQualityLevel(int index) => nivel = index;
		public static int GetQualityLevel() => nivel;
	}

	public enum CursorLockMode { None, Locked }

	public static class Cursor
	{
		public static CursorLockMode lockState { get; set; }
		public static bool visible { get; set; } = true;
	}

	public static class Screen
	{
		public static int width => 800;
		public static int height => 600;
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		/// <summary>The asset the host has put under that path, if it is of that type.</summary>
		public static Object Load(string path, Type systemTypeInstance) =>
			assets.TryGetValue(path, out Object o) && systemTypeInstance.IsInstanceOfType(o) ? o : null;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		static Scene activa;
		public static Scene GetActiveScene() => activa;

		/// <summary>The scene's objects are gone at the end of the frame and that scene becomes the active one.</summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode) => Cargar(sceneName, -1);

		internal static void Cargar(string nombre, int indice)
		{
			Motor.Descargar();
			activa = new Scene { name = nombre, buildIndex = indice };
		}
	}
}
