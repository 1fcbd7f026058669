// Stand-in for Unity's Transform and RectTransform: a local pose under a parent, the world pose
// worked out from the chain of parents, and the plain layout fields of a RectTransform.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform padre;
		internal readonly List<Transform> hijos = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get => padre;
			set
			{
				Vector3 pos = position, escala = EscalaMundo;
				Quaternion rot = rotation;
				padre?.hijos.Remove(this);
				padre = value;
				padre?.hijos.Add(this);
				position = pos;
				rotation = rot;
				Vector3 e = padre is null ? Vector3.one : padre.EscalaMundo;
				localScale = new Vector3(Dividir(escala.x, e.x), Dividir(escala.y, e.y), Dividir(escala.z, e.z));
			}
		}

		static float Dividir(float a, float b) => b == 0 ? a : a / b;

		internal Vector3 EscalaMundo => padre is null ? localScale : Vector3.Scale(padre.EscalaMundo, localScale);

		Vector3 APadre(Vector3 p) => localRotation * Vector3.Scale(localScale, p) + localPosition;
		Vector3 DesdePadre(Vector3 p)
		{
			Vector3 q = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(Dividir(q.x, localScale.x), Dividir(q.y, localScale.y), Dividir(q.z, localScale.z));
		}
		Vector3 AMundo(Vector3 p) => padre is null ? APadre(p) : padre.AMundo(APadre(p));
		Vector3 DesdeMundo(Vector3 p) => DesdePadre(padre is null ? p : padre.DesdeMundo(p));

		public Vector3 position
		{
			get => padre is null ? localPosition : padre.AMundo(localPosition);
			set => localPosition = padre is null ? value : padre.DesdeMundo(value);
		}

		public Quaternion rotation
		{
			get => padre is null ? localRotation : padre.rotation * localRotation;
			set => localRotation = Quaternion.Normalizar(padre is null ? value : Quaternion.Inverse(padre.rotation) * value);
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		internal Vector3 up => rotation * Vector3.up;

		public int childCount => hijos.Count;
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here, unlike Unity,
		/// which throws a UnityException.
		/// </summary>
		public Transform GetChild(int index) => hijos[index];

		/// <summary>Along its own axes.</summary>
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Translate(Vector3 translation) => position += rotation * translation;

		/// <summary>About its own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) =>
			localRotation = Quaternion.Normalizar(localRotation * Quaternion.Euler(xAngle, yAngle, zAngle));
		public void Rotate(Vector3 axis, float angle) =>
			localRotation = Quaternion.Normalizar(localRotation * Quaternion.AngleAxis(angle, axis));
	}

	public sealed class RectTransform : Transform
	{
		/// <summary>
		/// offsetMin, offsetMax and sizeDelta are independent fields here, unlike Unity, where
		/// setting the offsets changes sizeDelta; rect likewise takes sizeDelta alone and ignores
		/// the anchors.
		/// </summary>
		public Vector2 anchorMin, anchorMax, sizeDelta, offsetMin, offsetMax;
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Rect rect => new Rect(sizeDelta.x, sizeDelta.y);
	}
}
