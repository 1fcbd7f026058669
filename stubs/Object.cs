// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, the
// coroutine yields and the attributes the scripts carry. The frame loop behind it is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string nombre = "";
		internal bool destruido;

		public virtual string name { get => nombre; set => nombre = value; }

		static bool Vivo(Object o) => !(o is null) && !o.destruido;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!Vivo(a) && !Vivo(b));
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Vivo(o);
		public override bool Equals(object o) => ReferenceEquals(this, o) || (o == null && !Vivo(this));
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) => Motor.Destruir(obj, 0);
		/// <summary>Takes effect after t seconds of game time.</summary>
		public static void Destroy(Object obj, float t) => Motor.Destruir(obj, t);

		public static Object Instantiate(Object original) => Motor.Instanciar(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Motor.Instanciar(original, position, rotation);

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => Motor.Activos().SelectMany(g =>
			typeof(T) == typeof(GameObject) ? new Object[] { g } : g.componentes.Cast<Object>()).OfType<T>().ToArray();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> componentes = new List<Component>();
		internal bool activo = true, esAsset;

		public Transform transform { get; internal set; }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			componentes.Add(transform);
			Motor.Registrar(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => activo;
		public bool activeInHierarchy => activo && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activo == value) return;
			activo = value;
			Motor.CambioDeActividad(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		internal Component AddComponent(Type tipo) => Motor.Agregar(this, tipo);

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type tipo) => componentes.FirstOrDefault(c => !c.destruido && tipo.IsInstanceOfType(c));

		/// <summary>Active objects only; "A/B/C" goes down through children.</summary>
		public static GameObject Find(string name)
		{
			string[] partes = name.Trim('/').Split('/');
			foreach (GameObject g in Motor.Activos())
			{
				Transform t = g.transform;
				int i = partes.Length - 1;
				while (i >= 0 && !(t is null) && t.gameObject.name == partes[i]) { t = t.parent; i--; }
				if (i < 0 && (!name.StartsWith("/") || t is null)) return g;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		/// <summary>
		/// A tag that is not defined gives an empty array here, and null from FindWithTag and
		/// FindGameObjectWithTag, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Motor.Activos().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type tipo) => gameObject.GetComponent(tipo);
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;
		/// <summary>
		/// Setting enabled here only stores the flag, unlike Unity, which also calls OnEnable or
		/// OnDisable on an active object.
		/// </summary>
		public bool enabled { get => m_Enabled; set => m_Enabled = value; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool despierto, iniciado;

		public Coroutine StartCoroutine(IEnumerator rutina) => Motor.IniciarCorrutina(this, rutina);
		public static void print(object message) => Debug.Log(message);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour dueño;
		internal IEnumerator rutina;
		internal double listaEn;
		internal int listaEnFrame;
	}

	public class WaitForSeconds
	{
		internal readonly float segundos;
		public WaitForSeconds(float seconds) { segundos = seconds; }
	}

	public sealed class SerializeField : Attribute { }
	public sealed class HideInInspector : Attribute { }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
