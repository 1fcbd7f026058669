// Stand-in for the Unity components and assets the scripts use that have no behaviour of their own
// beyond storing what is set (Camera, Canvas, CanvasGroup, Light, Animator, AudioSource, Renderer,
// Material, AudioClip, Sprite, Font). AudioSource records its plays so the host can see them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		const float fieldOfView = 60;

		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		/// <summary>The ray through a point of the view: (0.5, 0.5) is straight ahead.</summary>
		public Ray ViewportPointToRay(Vector3 position)
		{
			float alto = (float)Math.Tan(fieldOfView * Math.PI / 360), ancho = alto * Screen.width / Screen.height;
			Vector3 dir = transform.forward + transform.right * ((position.x - 0.5f) * 2 * ancho) + transform.up * ((position.y - 0.5f) * 2 * alto);
			return new Ray(transform.position, dir);
		}
	}

	public enum RenderMode { ScreenSpaceOverlay }

	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode;
		public int sortingOrder;
		public Camera worldCamera;
	}

	public sealed class CanvasGroup : Behaviour
	{
		public bool blocksRaycasts = true;
	}

	public sealed class Light : Behaviour { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> valores = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => valores[name] = value;
		public bool GetBool(string name) => valores.TryGetValue(name, out bool v) && v;
	}

	public sealed class AudioSource : Behaviour
	{
		/// <summary>The stand-in's record: how many times Play was called, and each clip played once.</summary>
		public int plays;
		public readonly List<AudioClip> oneShots = new List<AudioClip>();
		public AudioClip clip;
		double hasta;
		/// <summary>Plays the clip for its length of game time.</summary>
		public void Play() { plays++; hasta = Time.tiempo + (clip == null ? 0 : clip.length); }
		public bool isPlaying => Time.tiempo < hasta;
		public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
	}

	public class AudioClip : Object { public float length; }
	public class Sprite : Object { }
	public class Font : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public void SetColor(string name, Color value) { if (name == "_Color") color = value; }
	}

	public class Renderer : Component
	{
		Material propio;
		public Material material { get => propio ?? (propio = new Material()); set => propio = value; }
	}

	public enum TextAnchor { LowerRight }
	public enum HorizontalWrapMode { Overflow }
}
