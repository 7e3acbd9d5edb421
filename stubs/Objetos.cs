// Stand-in for the Unity engine (not Unity's code): objects, components, behaviours, transforms
// and coroutines, with the frame driver that the host (a test or the example) runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destruido;

		public static implicit operator bool(Object o) => o is not null && !o.destruido;

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject origen = original is Component c ? c.gameObject : (GameObject)(Object)original;
			GameObject copia = origen.Copiar(null);
			copia.name = origen.name + "(Clone)";
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			// Awake runs here on every copied object, active or not; Unity calls Awake only on
			// copies whose object is active.
			foreach (GameObject o in copia.Arbol()) foreach (Component k in o.componentes) Engine.Llamar(k, "Awake");
			return original is Component ? (T)(Object)copia.GetComponent(original.GetType()) : (T)(Object)copia;
		}

		public static void Destroy(Object o) => Engine.porDestruir.Add(o);

		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).conservar = true;

		public static T[] FindObjectsOfType<T>() where T : Component =>
			Engine.objetos.Where(o => o.enEscena).SelectMany(o => o.componentes.OfType<T>()).ToArray();
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal bool conservar, prefab;
		internal readonly List<Component> componentes = new List<Component>();
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			componentes.Add(transform);
			Engine.objetos.Add(this);
		}

		internal bool enEscena => !prefab && activeSelf && !destruido && (transform.parent == null || transform.parent.gameObject.enEscena);

		public T AddComponent<T>() where T : Component, new() => (T)Agregar(new T());
		public Component AddComponent(Type componentType) => Agregar((Component)Activator.CreateInstance(componentType));

		internal Component Agregar(Component c) {
			c.gameObject = this;
			componentes.Add(c);
			if (enEscena) Engine.Llamar(c, "Awake");
			return c;
		}

		public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type tipo) => componentes.FirstOrDefault(tipo.IsInstanceOfType);
		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public static GameObject Find(string name) => Engine.objetos.FirstOrDefault(o => o.name == name && o.enEscena);

		/// <summary>
		/// Calls the method of that name, public or private, on each component; one that returns
		/// IEnumerator runs as a coroutine. No receiver is not an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in componentes.ToArray()) {
				MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == (value == null ? 0 : 1));
				if (m != null) Engine.Resultado(c, m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, value == null ? null : new[] { value }, null));
			}
		}

		internal IEnumerable<GameObject> Arbol() => transform.hijos.SelectMany(h => h.gameObject.Arbol()).Prepend(this);

		internal GameObject Copiar(Transform padre) {
			GameObject copia = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copia.transform.parent = padre;
			copia.transform.localPosition = transform.localPosition;
			copia.transform.localRotation = transform.localRotation;
			foreach (Component c in componentes.Skip(1)) {
				Component k = (Component)Activator.CreateInstance(c.GetType());
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					object v = f.GetValue(c);
					// Only public fields are copied here, and references are kept as they are,
					// apart from a new Material. Unity also copies serialized private fields and
					// points references into the original's hierarchy at the copy's counterparts.
					f.SetValue(k, v is Material m ? new Material { color = m.color } : v);
				}
				k.gameObject = copia;
				copia.componentes.Add(k);
			}
			foreach (Transform h in transform.hijos.ToArray()) h.gameObject.Copiar(copia.transform);
			return copia;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type tipo) => gameObject.GetComponent(tipo);
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool iniciado;

		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine { dueno = this, rutina = routine };
			Engine.Avanzar(c);
			return c;
		}

		public void StopCoroutine(Coroutine routine) {
			Engine.rutinas.Remove(routine);
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour dueno;
		internal IEnumerator rutina;
		internal double hasta;
		internal int cuadro;
	}

	public sealed class WaitForSeconds {
		internal readonly float segundos;
		public WaitForSeconds(float seconds) { segundos = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}

	/// <summary>
	/// Position and rotation kept local to the parent, so children move with it.
	/// </summary>
	public class Transform : Component {
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> hijos = new List<Transform>();
		Transform padre;

		public Transform parent {
			get => padre;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				padre?.hijos.Remove(this);
				padre = value;
				padre?.hijos.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get => padre == null ? localPosition : padre.position + padre.rotation * localPosition;
			set => localPosition = padre == null ? value : Quaternion.Inverse(padre.rotation) * (value - padre.position);
		}

		public Quaternion rotation {
			get => padre == null ? localRotation : padre.rotation * localRotation;
			set => localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value;
		}

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Transform GetChild(int index) => hijos[index];
		public Transform Find(string n) => hijos.FirstOrDefault(h => h.gameObject.name == n);

		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			float grados = 180 / MathF.PI;
			rotation = Quaternion.Euler(-MathF.Asin(d.y / d.magnitude) * grados, MathF.Atan2(d.x, d.z) * grados, 0);
		}
	}

	/// <summary>
	/// The host's part: builds prefabs, runs frames at a fixed step and clears the scene between runs.
	/// </summary>
	public static class Engine {
		internal static readonly List<GameObject> objetos = new List<GameObject>();
		internal static readonly List<Object> porDestruir = new List<Object>();
		internal static readonly List<Coroutine> rutinas = new List<Coroutine>();
		static double reloj;
		static int cuadro;
		internal static bool salir;

		/// <summary>A prefab: kept out of the scene, copied into it by Instantiate.</summary>
		public static GameObject Prefab(string name) {
			GameObject o = new GameObject(name);
			o.prefab = true;
			return o;
		}

		public static void Reset() {
			objetos.Clear(); porDestruir.Clear(); rutinas.Clear();
			reloj = 0; cuadro = 0; salir = false;
			Time.time = 0;
			Application.loadedLevelName = "";
			PlayerPrefs.DeleteAll();
			Input.Limpiar();
			Input.teclas.Clear();
		}

		/// <summary>Runs frames of step seconds for that long, or until Application.Quit.</summary>
		public static void Run(float seconds, Action eachFrame = null, float step = 0.02f) {
			for (int i = 0; i < Math.Round(seconds / step) && !salir; i++) {
				eachFrame?.Invoke();
				Frame(step);
			}
		}

		public static void Frame(float step = 0.02f) {
			cuadro++;
			reloj += step;
			Time.time = (float)reloj;
			Time.deltaTime = step;
			foreach (MonoBehaviour b in Activos()) if (!b.iniciado) { b.iniciado = true; Llamar(b, "Start"); }
			foreach (MonoBehaviour b in Activos()) Llamar(b, "Update");
			foreach (Coroutine c in rutinas.ToArray())
				if (c.cuadro < cuadro && c.hasta <= reloj + 1e-6 && c.dueno.gameObject.enEscena) { rutinas.Remove(c); Avanzar(c); }
			foreach (MonoBehaviour b in Activos()) Llamar(b, "LateUpdate");
			// Only the queued mouse events and one Repaint reach OnGUI here; Unity also sends
			// Layout and keyboard events.
			foreach (Event e in Input.eventos.Append(new Event { type = EventType.Repaint })) {
				Event.current = e;
				foreach (MonoBehaviour b in Activos()) Llamar(b, "OnGUI");
			}
			foreach (Object o in porDestruir.ToArray()) {
				if (o is Component c) { c.gameObject.componentes.Remove(c); c.destruido = true; continue; }
				GameObject g = (GameObject)o;
				g.transform.parent?.hijos.Remove(g.transform);
				foreach (GameObject d in g.Arbol()) {
					d.destruido = true;
					d.componentes.ForEach(k => k.destruido = true);
					objetos.Remove(d);
				}
			}
			porDestruir.Clear();
			rutinas.RemoveAll(c => c.dueno.destruido);
			Input.Limpiar();
		}

		internal static void Cargar(string escena) {
			Application.loadedLevelName = escena;
			// A load here only marks the current roots, apart from those kept by
			// DontDestroyOnLoad, for destruction at the frame's end; no scene content is built,
			// and the host adds it.
			porDestruir.AddRange(objetos.Where(o => o.transform.parent == null && !o.conservar && !o.prefab));
		}

		/// <summary>
		/// Behaviours are listed whatever their enabled flag, so disabled ones still get Start,
		/// Update, LateUpdate and OnGUI; Unity calls none of these on a disabled behaviour.
		/// </summary>
		static List<MonoBehaviour> Activos() =>
			objetos.Where(o => o.enEscena).SelectMany(o => o.componentes.OfType<MonoBehaviour>()).ToList();

		static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();

		internal static void Llamar(Component c, string mensaje) {
			if (!metodos.TryGetValue((c.GetType(), mensaje), out MethodInfo m))
				metodos[(c.GetType(), mensaje)] = m = c.GetType().GetMethod(mensaje,
					BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
			if (m != null) Resultado(c, m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null));
		}

		internal static void Resultado(Component c, object r) {
			if (r is IEnumerator rutina) ((MonoBehaviour)c).StartCoroutine(rutina);
		}

		/// <summary>Runs a coroutine to its next yield and schedules the rest.</summary>
		internal static void Avanzar(Coroutine c) {
			if (!c.rutina.MoveNext()) return;
			c.cuadro = cuadro;
			c.hasta = reloj + (c.rutina.Current is WaitForSeconds w ? w.segundos : 0);
			rutinas.Add(c);
		}
	}
}
