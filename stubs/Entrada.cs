// Stand-in for the Unity engine (not Unity's code): input, GUI events, time, saved preferences,
// the application and scene loads. The host sets the input for the next frame.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { Space, UpArrow, RightArrow, LeftArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input {
		public static Vector3 mousePosition;
		static bool bajado, soltado;
		internal static readonly HashSet<KeyCode> teclas = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> soltadas = new HashSet<KeyCode>();
		static readonly List<Touch> toques = new List<Touch>();
		internal static readonly List<Event> eventos = new List<Event>();

		/// <summary>
		/// Only button 0 is known here, so any other button never reports a press, while Unity
		/// reports the right and middle buttons too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && bajado;
		public static bool GetMouseButtonUp(int button) => button == 0 && soltado;
		/// <summary>
		/// Only "Fire1" answers here, and only to the left mouse press. Unity maps buttons through
		/// its input settings and throws for a name that is not set up there.
		/// </summary>
		public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && bajado;
		public static bool GetKey(KeyCode key) => teclas.Contains(key);
		public static bool GetKeyUp(KeyCode key) => soltadas.Contains(key);
		public static int touchCount => toques.Count;
		public static Touch GetTouch(int index) => toques[index];

		/// <summary>The left button goes down at that point; clickCount 2 is a double click.</summary>
		public static void PressMouse(Vector3 position, int clickCount = 1) {
			mousePosition = position;
			bajado = true;
			eventos.Add(new Event { type = EventType.MouseDown, clickCount = clickCount });
		}

		public static void ReleaseMouse() {
			soltado = true;
			eventos.Add(new Event { type = EventType.MouseUp, clickCount = 1 });
		}

		public static void PressKey(KeyCode key) => teclas.Add(key);

		public static void ReleaseKey(KeyCode key) {
			teclas.Remove(key);
			soltadas.Add(key);
		}

		public static void AddTouch(Touch touch) => toques.Add(touch);

		internal static void Limpiar() {
			bajado = soltado = false;
			soltadas.Clear();
			toques.Clear();
			eventos.Clear();
		}
	}

	public enum EventType { MouseDown, MouseUp, Repaint }

	public class Event {
		public static Event current { get; internal set; }
		public EventType type;
		public int clickCount;
		public bool isMouse => type == EventType.MouseDown || type == EventType.MouseUp;
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> valores = new Dictionary<string, object>();
		public static bool HasKey(string key) => valores.ContainsKey(key);
		public static void SetInt(string key, int value) => valores[key] = value;
		public static void SetFloat(string key, float value) => valores[key] = value;
		public static int GetInt(string key) => valores.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => valores.TryGetValue(key, out object v) && v is float f ? f : 0;
		public static void DeleteAll() => valores.Clear();
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) => Engine.Cargar(name);
		/// <summary>Ends the host's frame loop.</summary>
		public static void Quit() => Engine.salir = true;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName) => Engine.Cargar(sceneName);
	}
}
