// Stand-in for the part of the Unity engine the scripts never see but rely on: the scene, the frame
// loop (Awake, Start, FixedUpdate and triggers, Update, coroutines, destroys), messages found by name,
// Instantiate copying as Unity's serializer does, and the serialization defaults of new components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Motor
	{
		internal static readonly List<GameObject> escena = new List<GameObject>();
		internal static readonly List<MonoBehaviour> comportamientos = new List<MonoBehaviour>();
		static readonly List<Coroutine> corrutinas = new List<Coroutine>();
		static readonly List<(Object obj, double cuando)> porDestruir = new List<(Object, double)>();
		internal static bool enFrame;
		static double acumulado;

		internal static void Limpiar()
		{
			foreach (GameObject g in escena) { g.destruido = true; g.componentes.ForEach(c => c.destruido = true); }
			escena.Clear(); comportamientos.Clear(); corrutinas.Clear(); porDestruir.Clear();
			acumulado = 0;
			Physics.pares.Clear();
		}

		internal static IEnumerable<GameObject> Activos() => escena.Where(g => !g.destruido && g.activeInHierarchy).ToList();

		internal static void Registrar(GameObject g) => escena.Add(g);

		// ---- components -------------------------------------------------------------------

		internal static Component Agregar(GameObject g, Type tipo)
		{
			if (tipo == typeof(RectTransform) || typeof(UI.Graphic).IsAssignableFrom(tipo) || tipo == typeof(Canvas)) ARect(g);
			if (tipo == typeof(RectTransform) || tipo == typeof(Transform)) return g.transform;
			Component c = Crear(g, tipo);
			Serializador.Predeterminar(c);
			foreach (RequireComponent r in tipo.GetCustomAttributes(typeof(RequireComponent), true))
				if (g.GetComponent(r.m_Type0) == null) g.AddComponent(r.m_Type0);
			// Awake runs here only while a frame is being played. Unity calls Awake inside
			// AddComponent whenever the object is active, but here a component added between
			// frames, as in EscenaPrincipal.Construir, is woken by DespertarPendientes at the
			// start of the next frame.
			if (enFrame && g.activeInHierarchy && c is MonoBehaviour mb) Despertar(mb);
			return c;
		}

		static Component Crear(GameObject g, Type tipo)
		{
			Component c = (Component)Activator.CreateInstance(tipo, true);
			c.gameObject = g;
			g.componentes.Add(c);
			if (c is MonoBehaviour mb && !g.esAsset) comportamientos.Add(mb);
			return c;
		}

		static void ARect(GameObject g)
		{
			if (g.transform is RectTransform) return;
			Transform viejo = g.transform;
			RectTransform rt = new RectTransform { gameObject = g, localPosition = viejo.localPosition, localRotation = viejo.localRotation, localScale = viejo.localScale };
			rt.padre = viejo.padre;
			if (!(rt.padre is null)) rt.padre.hijos[rt.padre.hijos.IndexOf(viejo)] = rt;
			rt.hijos.AddRange(viejo.hijos);
			rt.hijos.ForEach(h => h.padre = rt);
			g.componentes[0] = rt;
			g.transform = rt;
		}

		static IEnumerable<GameObject> Jerarquia(GameObject g) =>
			new[] { g }.Concat(g.transform.hijos.SelectMany(h => Jerarquia(h.gameObject)));

		internal static void CambioDeActividad(GameObject g)
		{
			if (!g.activeInHierarchy)
				corrutinas.RemoveAll(c => !c.dueño.gameObject.activeInHierarchy);
			else if (enFrame)
				DespertarPendientes();
		}

		static void Despertar(MonoBehaviour mb)
		{
			if (mb.despierto) return;
			mb.despierto = true;
			Llamar(mb, "Awake");
		}

		static void DespertarPendientes()
		{
			foreach (MonoBehaviour mb in comportamientos.ToList())
				if (!mb.despierto && Vive(mb) && mb.gameObject.activeInHierarchy) Despertar(mb);
		}

		static bool Vive(Component c) => !c.destruido && !c.gameObject.destruido;

		/// <summary>Takes an object and its children out of the scene: a prefab, copied in by Instantiate.</summary>
		internal static void HacerAsset(GameObject g)
		{
			foreach (GameObject h in Jerarquia(g))
			{
				h.esAsset = true;
				escena.Remove(h);
				comportamientos.RemoveAll(mb => mb.gameObject == (object)h);
			}
		}

		// ---- messages -----------------------------------------------------------------------

		static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Metodo(Type tipo, string nombre)
		{
			if (metodos.TryGetValue((tipo, nombre), out MethodInfo m)) return m;
			for (Type t = tipo; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == nombre && x.GetParameters().Length <= 1);
			return metodos[(tipo, nombre)] = m;
		}

		internal static void Llamar(MonoBehaviour mb, string nombre, object argumento = null)
		{
			MethodInfo m = Metodo(mb.GetType(), nombre);
			if (m != null) Proteger(() =>
			{
				object r = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { argumento } : null);
				if (r is IEnumerator rutina) IniciarCorrutina(mb, rutina);
			});
		}

		/// <summary>An exception thrown by a script is logged and the frame goes on, as in Unity.</summary>
		internal static void Proteger(Action accion)
		{
			try { accion(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Debug.Registrar(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception);
			}
		}

		// ---- the frame ----------------------------------------------------------------------

		internal static void Frame(double pasoReal)
		{
			enFrame = true;
			try
			{
				Time.frameCount++;
				DespertarPendientes();
				for (bool nuevos = true; nuevos;)
				{
					nuevos = false;
					foreach (MonoBehaviour mb in comportamientos.ToList())
						if (!mb.iniciado && mb.despierto && Activo(mb)) { mb.iniciado = nuevos = true; Llamar(mb, "Start"); }
				}

				double paso = pasoReal * Time.timeScale;
				acumulado += paso;
				// Unlike Unity, no Time.maximumDeltaTime limits how many fixed steps one frame may
				// run; a large pasoReal runs every step it covers.
				while (Time.timeScale > 0 && acumulado >= Time.fixedDeltaTime - 1e-6)
				{
					acumulado -= Time.fixedDeltaTime;
					Time.enFixed = true;
					foreach (MonoBehaviour mb in comportamientos.ToList())
						if (mb.iniciado && Activo(mb)) Llamar(mb, "FixedUpdate");
					Physics.PasoDeTriggers();
					Time.enFixed = false;
				}

				Time.deltaTimeFrame = (float)paso;
				Time.tiempo += paso;
				foreach (MonoBehaviour mb in comportamientos.ToList())
					if (mb.iniciado && Activo(mb)) Llamar(mb, "Update");

				foreach (Coroutine c in corrutinas.ToList())
					if (corrutinas.Contains(c) && c.listaEnFrame <= Time.frameCount && c.listaEn <= Time.tiempo + 1e-6) Avanzar(c);

				FinDeFrame();
			}
			finally { enFrame = false; Input.Soltar(); }
		}

		static bool Activo(MonoBehaviour mb) => Vive(mb) && mb.enabled && mb.gameObject.activeInHierarchy;

		// ---- coroutines ---------------------------------------------------------------------

		internal static Coroutine IniciarCorrutina(MonoBehaviour mb, IEnumerator rutina)
		{
			Coroutine c = new Coroutine { dueño = mb, rutina = rutina };
			corrutinas.Add(c);
			Avanzar(c);
			return c;
		}

		static void Avanzar(Coroutine c)
		{
			bool sigue = false;
			Proteger(() => sigue = c.rutina.MoveNext());
			if (!sigue || !Vive(c.dueño)) { corrutinas.Remove(c); return; }
			c.listaEnFrame = Time.frameCount + 1;
			// Only WaitForSeconds delays a coroutine past the next frame's resume after Update.
			// Any other yield, including a nested Coroutine, WaitForFixedUpdate or
			// WaitForEndOfFrame, resumes next frame. Unity instead waits for a nested coroutine to
			// finish and resumes the other two after the fixed step or at the end of the frame.
			c.listaEn = c.rutina.Current is WaitForSeconds w ? Time.tiempo + w.segundos : 0;
		}

		// ---- destroy --------------------------------------------------------------------------

		internal static void Destruir(Object obj, float t)
		{
			if (obj is null) return;
			porDestruir.Add((obj, Time.tiempo + t));
		}

		static void FinDeFrame()
		{
			foreach (var d in porDestruir.Where(d => d.cuando <= Time.tiempo + 1e-6).ToList())
			{
				porDestruir.Remove(d);
				if (d.obj.destruido) continue;
				if (d.obj is GameObject g) DestruirObjeto(g);
				else if (d.obj is Component c && !(c is Transform))
				{
					c.destruido = true;
					c.gameObject.componentes.Remove(c);
					comportamientos.Remove(c as MonoBehaviour);
				}
				else d.obj.destruido = true;
			}
			corrutinas.RemoveAll(c => !Vive(c.dueño));
		}

		static void DestruirObjeto(GameObject g)
		{
			foreach (GameObject h in Jerarquia(g).ToList())
			{
				h.destruido = true;
				h.componentes.ForEach(c => c.destruido = true);
				escena.Remove(h);
				comportamientos.RemoveAll(mb => mb.gameObject == (object)h);
			}
			g.transform.padre?.hijos.Remove(g.transform);
		}

		/// <summary>Unloads the scene: its objects are gone at the end of the frame.</summary>
		internal static void Descargar()
		{
			foreach (GameObject g in escena.Where(g => g.transform.parent is null)) Destruir(g, 0);
		}

		// ---- Instantiate ----------------------------------------------------------------------

		internal static Object Instanciar(Object original, Vector3? posicion, Quaternion? rotacion)
		{
			GameObject fuente = original as GameObject ?? (original as Component)?.gameObject;
			if (fuente == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<Object, Object> mapa = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copia = CopiarJerarquia(fuente, null, mapa);
			copia.name = fuente.name + "(Clone)";
			if (posicion.HasValue) copia.transform.position = posicion.Value;
			if (rotacion.HasValue) copia.transform.rotation = rotacion.Value;
			foreach (var par in mapa.Where(p => p.Key is Component && !(p.Key is Transform)))
				Serializador.Copiar(par.Key, par.Value, mapa);
			if (enFrame) DespertarPendientes();
			return original is GameObject ? copia : mapa[original];
		}

		static GameObject CopiarJerarquia(GameObject fuente, Transform padre, Dictionary<Object, Object> mapa)
		{
			GameObject g = new GameObject(fuente.name) { tag = fuente.tag, layer = fuente.layer, activo = fuente.activo };
			if (fuente.transform is RectTransform rf)
			{
				ARect(g);
				RectTransform rt = (RectTransform)g.transform;
				rt.anchorMin = rf.anchorMin; rt.anchorMax = rf.anchorMax; rt.sizeDelta = rf.sizeDelta;
				rt.offsetMin = rf.offsetMin; rt.offsetMax = rf.offsetMax; rt.pivot = rf.pivot;
			}
			g.transform.localPosition = fuente.transform.localPosition;
			g.transform.localRotation = fuente.transform.localRotation;
			g.transform.localScale = fuente.transform.localScale;
			g.transform.padre = padre;
			padre?.hijos.Add(g.transform);
			mapa[fuente] = g;
			mapa[fuente.transform] = g.transform;
			foreach (Component c in fuente.componentes.Skip(1).Where(c => !c.destruido))
				mapa[c] = Crear(g, c.GetType());
			foreach (Transform h in fuente.transform.hijos.ToList())
				CopiarJerarquia(h.gameObject, g.transform, mapa);
			return g;
		}
	}

	/// <summary>What Unity's serializer keeps of a component: its public and [SerializeField] fields.</summary>
	internal static class Serializador
	{
		static IEnumerable<FieldInfo> Campos(Type tipo)
		{
			for (Type t = tipo; t != null && t != typeof(Object) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && Serializable(f.FieldType))
						yield return f;
		}

		static bool Clase(Type t) => t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0
			&& !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericType && t != typeof(string);
		static bool Lista(Type t) => t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
		static Type Elemento(Type t) => t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];

		static bool Serializable(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
			|| (t.IsValueType && t.Namespace == "UnityEngine") || Clase(t) || (Lista(t) && !Lista(Elemento(t)) && Serializable(Elemento(t)));

		/// <summary>Unity never leaves a serialized array, list, string or [Serializable] class null.</summary>
		internal static void Predeterminar(object obj, int profundidad = 0)
		{
			// Nesting stops past depth 7 here, whereas Unity's serializer goes down 10 levels.
			if (profundidad > 7) return;
			foreach (FieldInfo f in Campos(obj.GetType()))
			{
				object v = f.GetValue(obj);
				if (v == null) f.SetValue(obj, v = Nuevo(f.FieldType, 0));
				if (v != null && Clase(f.FieldType)) Predeterminar(v, profundidad + 1);
			}
		}

		static object Nuevo(Type t, int longitud) =>
			t == typeof(string) ? "" : t.IsArray ? Array.CreateInstance(t.GetElementType(), longitud)
			: Lista(t) || Clase(t) ? Activator.CreateInstance(t, true) : null;

		internal static void Copiar(object desde, object hacia, Dictionary<Object, Object> mapa, int profundidad = 0)
		{
			foreach (FieldInfo f in Campos(desde.GetType()))
				f.SetValue(hacia, Valor(f.GetValue(desde), f.FieldType, mapa, profundidad));
		}

		static object Valor(object v, Type t, Dictionary<Object, Object> mapa, int profundidad)
		{
			if (v is Object o) return mapa.TryGetValue(o, out Object copia) ? copia : o;
			if (profundidad > 7 || typeof(Object).IsAssignableFrom(t)) return null;
			if (v == null) return Nuevo(t, 0);
			if (Lista(t))
			{
				IList fuente = (IList)v;
				IList lista = (IList)Nuevo(t, fuente.Count);
				for (int i = 0; i < fuente.Count; i++)
				{
					object e = Valor(fuente[i], Elemento(t), mapa, profundidad + 1);
					if (t.IsArray) lista[i] = e; else lista.Add(e);
				}
				return lista;
			}
			if (Clase(t))
			{
				object nuevo = Activator.CreateInstance(t, true);
				Copiar(v, nuevo, mapa, profundidad + 1);
				return nuevo;
			}
			return v;
		}
	}
}
