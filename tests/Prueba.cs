using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene and a new saved game; taps go right or left of a hero at x 0.
/// </summary>
public abstract class Prueba {
	protected static readonly Vector3 derecha = new Vector3(600, 300, 0), izquierda = new Vector3(200, 300, 0);

	protected Prueba() {
		Engine.Reset();
	}

	protected static string[] Sonidos() => GameObject.Find("Audios").GetComponent<AudioSource>().played.Select(c => c.name).ToArray();

	protected static void Cerca(Vector3 esperado, Vector3 real) =>
		Assert.True(MathF.Abs(esperado.x - real.x) + MathF.Abs(esperado.y - real.y) + MathF.Abs(esperado.z - real.z) < 0.001f, $"expected ({esperado.x}, {esperado.y}, {esperado.z}), got ({real.x}, {real.y}, {real.z})");

	protected static void Tocar(Vector3 donde, int toques = 1) {
		Input.PressMouse(donde, toques);
		Engine.Frame();
		Input.ReleaseMouse();
		Engine.Frame();
	}

	/// <summary>A shot of the hero's, as physics would hand it to what it touches.</summary>
	protected static Collider UnDisparo() => Escenario.Objeto("disparo(Clone)", typeof(Collider)).GetComponent<Collider>();
}
