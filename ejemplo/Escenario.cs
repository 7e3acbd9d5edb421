using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the game's scenes would hold, built in code: the objects by the names that the scripts
/// look up.
/// </summary>
public static class Escenario {
	public static GameObject Objeto(string nombre, params Type[] componentes) {
		GameObject objeto = new GameObject(nombre);
		foreach (Type tipo in componentes) objeto.AddComponent(tipo);
		return objeto;
	}

	public static GameObject Hijo(GameObject padre, string nombre, params Type[] componentes) {
		GameObject hijo = Objeto(nombre, componentes);
		hijo.transform.parent = padre.transform;
		return hijo;
	}

	/// <summary>
	/// A level: the camera, the sounds, the Canvas with the lives counter, the shot and "rey", who
	/// walks with the script given (Caminar in the levels).
	/// </summary>
	public static GameObject Nivel(Type caminar) {
		GameObject camara = Objeto("Main Camera", typeof(Camera), typeof(CamaraFade));
		camara.tag = "MainCamera";
		camara.transform.position = new Vector3(0, 0, -10);

		Audios audios = Objeto("Audios", typeof(AudioSource), typeof(Audios)).GetComponent<Audios>();
		foreach (FieldInfo clip in typeof(Audios).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) clip.SetValue(audios, new AudioClip { name = clip.Name });

		GameObject canvas = Objeto("Canvas", typeof(Bloquear));
		Hijo(canvas, "energia");
		Hijo(canvas, "pausa");
		Hijo(Hijo(canvas, "vidas"), "vidas_x", typeof(Text));

		Disparo disparo = Engine.Prefab("disparo").AddComponent<Disparo>();
		disparo.gameObject.AddComponent<Renderer>();
		disparo.gameObject.AddComponent<ParticleSystem>();
		disparo.velocidad_disparo = 20;
		disparo.destello = Engine.Prefab("destello").transform;
		disparo.explosion = Engine.Prefab("explosion").transform;

		GameObject rey = Objeto("rey", typeof(Animator), typeof(ParticleSystem), typeof(Renderer), typeof(Rigidbody),
			typeof(ConstantForce), typeof(Collider), caminar, typeof(RestaPuntos));
		Hijo(rey, "sombra", typeof(Renderer));
		caminar.GetField("tiempoParaDisparar")?.SetValue(rey.GetComponent(caminar), 0.5f);
		caminar.GetField("disparo")?.SetValue(rey.GetComponent(caminar), disparo.transform);
		rey.GetComponent<RestaPuntos>().restaPuntosEnemigo = 10;
		rey.GetComponent<RestaPuntos>().restaPuntosDisparo = 5;
		return rey;
	}
}
