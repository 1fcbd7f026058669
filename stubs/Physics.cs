// Stand-in for Unity's physics: colliders as axis-aligned boxes from the transform's position and
// scale, raycasts against them, a character controller that solid colliders stop, and trigger messages
// at each physics step. No bodies are simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal Vector3 Min => transform.position - Medio;
		internal Vector3 Max => transform.position + Medio;
		Vector3 Medio { get { Vector3 e = transform.EscalaMundo; return new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z)) / 2; } }
		internal bool Activo => !destruido && enabled && gameObject.activeInHierarchy;
		/// <summary>What Unity sends trigger messages for: a controller, or a collider under a Rigidbody.</summary>
		internal bool ConCuerpo { get { for (Transform t = transform; t != null; t = t.padre) if (t.GetComponent<Rigidbody>() != null) return true; return this is CharacterController; } }
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider
	{
		static readonly Vector3[] ejes = { Vector3.right, Vector3.up, Vector3.forward };

		/// <summary>One axis at a time, swept: the move stops at the first solid collider of another object in the way.</summary>
		public void Move(Vector3 motion)
		{
			List<Collider> solidos = Physics.Colliders().Where(c => !c.isTrigger && c.gameObject != (object)gameObject).ToList();
			for (int i = 0; i < 3; i++)
			{
				float d = Physics.Eje(motion, i);
				foreach (Collider c in solidos.Where(c => Physics.Cruzan(this, c, i)))
				{
					float hueco = d > 0 ? Physics.Eje(c.Min, i) - Physics.Eje(Max, i) : Physics.Eje(c.Max, i) - Physics.Eje(Min, i);
					if (d > 0 && hueco > -1e-4f) d = Math.Min(d, hueco);
					if (d < 0 && hueco < 1e-4f) d = Math.Max(d, hueco);
				}
				transform.position += ejes[i] * d;
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public void AddForce(Vector3 force) => velocity += force;
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform => collider?.transform;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) =>
			Raycast(new Ray(origin, direction), out RaycastHit hit, maxDistance);

		/// <summary>The nearest active collider along the ray, skipping layer 2 and any that holds the origin.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			float mejor = maxDistance;
			foreach (Collider c in Colliders().Where(c => c.gameObject.layer != 2))
			{
				Vector3 min = c.Min, max = c.Max;
				float entra = 0, sale = float.MaxValue;
				int eje = -1;
				for (int i = 0; i < 3; i++)
				{
					float o = Eje(ray.origin, i), d = Eje(ray.direction, i), a = Eje(min, i), b = Eje(max, i);
					if (Math.Abs(d) < 1e-8f) { if (o < a || o > b) { sale = -1; break; } continue; }
					float t1 = (a - o) / d, t2 = (b - o) / d;
					if (t1 > t2) (t1, t2) = (t2, t1);
					if (t1 > entra) { entra = t1; eje = i; }
					sale = Math.Min(sale, t2);
				}
				if (eje < 0 || entra > sale || entra > mejor) continue;
				mejor = entra;
				float signo = -Math.Sign(Eje(ray.direction, eje));
				Vector3 normal = eje == 0 ? new Vector3(signo, 0, 0) : eje == 1 ? new Vector3(0, signo, 0) : new Vector3(0, 0, signo);
				hitInfo = new RaycastHit { point = ray.origin + ray.direction * entra, normal = normal, distance = entra, collider = c };
			}
			return hitInfo.collider != null;
		}

		internal static float Eje(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;

		internal static List<Collider> Colliders() => Motor.Activos().SelectMany(g => g.componentes.OfType<Collider>()).Where(c => c.Activo).ToList();

		internal static readonly HashSet<(Collider, Collider)> pares = new HashSet<(Collider, Collider)>();

		/// <summary>Enter on the first step two boxes overlap, one of them a trigger and one with a body, Stay on each
		/// step, Exit when they part.</summary>
		internal static void PasoDeTriggers()
		{
			List<Collider> lista = Colliders();
			HashSet<(Collider, Collider)> ahora = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < lista.Count; i++)
				for (int j = i + 1; j < lista.Count; j++)
				{
					Collider a = lista[i], b = lista[j];
					if ((a.isTrigger || b.isTrigger) && (a.ConCuerpo || b.ConCuerpo) && a.gameObject != (object)b.gameObject && Solapan(a, b)) ahora.Add((a, b));
				}
			foreach (var p in ahora)
			{
				if (!pares.Contains(p)) Avisar(p, "OnTriggerEnter");
				Avisar(p, "OnTriggerStay");
			}
			foreach (var p in pares.Where(p => !ahora.Contains(p) && p.Item1.Activo && p.Item2.Activo).ToList())
				Avisar(p, "OnTriggerExit");
			pares.Clear();
			pares.UnionWith(ahora);
		}

		static bool Solapan(Collider a, Collider b)
		{
			Vector3 a0 = a.Min, a1 = a.Max, b0 = b.Min, b1 = b.Max;
			return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
		}

		/// <summary>Whether the two boxes overlap on the axes other than i (touching faces do not).</summary>
		internal static bool Cruzan(Collider a, Collider b, int i) => Enumerable.Range(0, 3).All(j => j == i ||
			Eje(a.Min, j) < Eje(b.Max, j) && Eje(b.Min, j) < Eje(a.Max, j));

		static void Avisar((Collider a, Collider b) p, string mensaje)
		{
			foreach (MonoBehaviour mb in p.a.gameObject.componentes.OfType<MonoBehaviour>().ToList()) Motor.Llamar(mb, mensaje, p.b);
			foreach (MonoBehaviour mb in p.b.gameObject.componentes.OfType<MonoBehaviour>().ToList()) Motor.Llamar(mb, mensaje, p.a);
		}
	}
}
