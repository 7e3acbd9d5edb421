// Stand-in for the Unity engine (not Unity's code): the components that the scripts use. Nothing is
// rendered, played or simulated; each keeps what the scripts set, so it can be read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// A perspective camera on a fixed screen of 800 x 600 pixels.
	/// </summary>
	public class Camera : Behaviour {
		public float fieldOfView = 60;

		public static Camera main => Engine.objetos.Where(o => o.enEscena && o.tag == "MainCamera")
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float alto = position.z * MathF.Tan(fieldOfView * MathF.PI / 360);
			Vector3 local = new Vector3((position.x / 400 - 1) * alto * 800 / 600, (position.y / 300 - 1) * alto, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, object> parametros = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => parametros[name] = value;
		public void SetInteger(string name, int value) => parametros[name] = value;
		public bool GetBool(string name) => parametros.TryGetValue(name, out object v) && (bool)v;
		public int GetInteger(string name) => parametros.TryGetValue(name, out object v) ? (int)v : 0;
		/// <summary>No animation is played: there is nothing to show it on.</summary>
		public void Play(string stateName, int layer, float normalizedTime) { }
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		/// <summary>The clips played, in order (in place of sound output).</summary>
		public List<AudioClip> played { get; } = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
	}

	public class ParticleSystem : Component {
		public Color startColor = Color.white;
		public int maxParticles = 1000;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public Material material = new Material();
		public int sortingOrder;
	}

	public class Rigidbody : Component {
	}

	public class ConstantForce : Behaviour {
		public Vector3 relativeForce;
	}

	public class Collider : Component {
	}

	/// <summary>What OnCollisionStay and OnCollisionExit receive: the other object.</summary>
	public class Collision {
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
	}
}
