// Replacement for the iTween tweening plug-in (not its code): only the calls that the scripts make,
// written from how they call them. Each tween is a component on the tweened object, run by its
// frames: the keys x/y/z, color, amount, time or speed, delay, easetype, looptype, oncomplete and
// oncompletetarget.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum LoopType { none, loop, pingPong }

	string tipo;
	Hashtable args;
	Action<float> aplicar;
	float duracion, espera, corrido;
	LoopType vuelta;
	bool pausado, regreso;

	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Vector3 desde = target.transform.position, hasta = Destino(desde, args);
		Agregar(target, "move", args, (hasta - desde).magnitude, e => target.transform.position = Vector3.Lerp(desde, hasta, e));
	}

	public static void RotateTo(GameObject target, Hashtable args) {
		Vector3 desde = target.transform.eulerAngles, hasta = Destino(desde, args);
		Agregar(target, "rotate", args, (hasta - desde).magnitude, e => target.transform.eulerAngles = Vector3.Lerp(desde, hasta, e));
	}

	public static void ColorTo(GameObject target, Hashtable args) {
		Material m = target.GetComponent<Renderer>().material;
		Color desde = m.color, hasta = (Color)args["color"];
		Agregar(target, "color", args, 0, e => m.color = Color.Lerp(desde, hasta, e));
	}

	/// <summary>
	/// The fade is an overlay object in front of the camera; its colour's alpha is the cover.
	/// </summary>
	public static void CameraFadeAdd() {
		if (GameObject.Find("iTween Camera Fade") == null)
			new GameObject("iTween Camera Fade").AddComponent<Renderer>().material.color = new Color(0, 0, 0, 0);
	}

	public static void CameraFadeFrom(Hashtable args) {
		GameObject fundido = GameObject.Find("iTween Camera Fade");
		Material m = fundido.GetComponent<Renderer>().material;
		float desde = Numero(args["amount"]);
		m.color = new Color(0, 0, 0, desde);
		Agregar(fundido, "color", args, 0, e => m.color = new Color(0, 0, 0, desde * (1 - e)));
	}

	public static void Pause(GameObject target) {
		foreach (iTween t in Tweens(target)) t.pausado = true;
	}

	public static void Resume(GameObject target) {
		foreach (iTween t in Tweens(target)) t.pausado = false;
	}

	static Vector3 Destino(Vector3 desde, Hashtable args) => new Vector3(
		args.Contains("x") ? Numero(args["x"]) : desde.x,
		args.Contains("y") ? Numero(args["y"]) : desde.y,
		args.Contains("z") ? Numero(args["z"]) : desde.z);

	static iTween[] Tweens(GameObject target) => target.componentes.OfType<iTween>().ToArray();

	static float Numero(object o) => Convert.ToSingle(o);

	/// <summary>
	/// A tween of the same kind and the same arguments as one already running is dropped, so that
	/// Resume goes on with that one; other arguments replace it.
	/// </summary>
	static void Agregar(GameObject target, string tipo, Hashtable args, float distancia, Action<float> aplicar) {
		foreach (iTween t in Tweens(target).Where(t => t.tipo == tipo)) {
			if (t.args.Count == args.Count && args.Keys.Cast<object>().All(k => Equals(t.args[k], args[k]))) return;
			Destroy(t);
		}
		iTween n = target.AddComponent<iTween>();
		n.tipo = tipo;
		n.args = args;
		n.aplicar = aplicar;
		n.duracion = args.Contains("time") ? Numero(args["time"]) : args.Contains("speed") ? distancia / Numero(args["speed"]) : 1;
		n.espera = args.Contains("delay") ? Numero(args["delay"]) : 0;
		object l = args["looptype"];
		n.vuelta = l is LoopType v ? v : Enum.TryParse(l as string, out v) ? v : LoopType.none;
	}

	void Update() {
		if (pausado) return;
		corrido += Time.deltaTime;
		if (corrido < espera) return;
		float p = duracion > 0 ? Math.Min((corrido - espera) / duracion, 1) : 1;
		aplicar(Curva(args["easetype"] as string, regreso ? 1 - p : p));
		if (p < 1) return;
		corrido = espera;
		if (vuelta == LoopType.none) Destroy(this);
		if (vuelta == LoopType.pingPong) regreso = !regreso;
		if (args["oncomplete"] is string mensaje) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(mensaje);
	}

	/// <summary>
	/// The ease curves by name: linear and the in, out and in-out forms of Quad, Cubic, Quart,
	/// Quint, Sine, Expo and Circ; none given is easeOutExpo. Other names run linear.
	/// </summary>
	static float Curva(string nombre, float t) {
		nombre = string.IsNullOrEmpty(nombre) ? "easeOutExpo" : nombre;
		Func<float, float> f = nombre.EndsWith("Quad") ? x => x * x : nombre.EndsWith("Cubic") ? x => x * x * x
			: nombre.EndsWith("Quart") ? x => x * x * x * x : nombre.EndsWith("Quint") ? x => x * x * x * x * x
			: nombre.EndsWith("Sine") ? x => 1 - MathF.Cos(x * MathF.PI / 2) : nombre.EndsWith("Expo") ? x => x == 0 ? 0 : MathF.Pow(2, 10 * (x - 1))
			: nombre.EndsWith("Circ") ? x => 1 - MathF.Sqrt(1 - x * x) : null;
		if (f == null) return t;
		if (nombre.StartsWith("easeInOut")) return t < 0.5f ? f(2 * t) / 2 : 1 - f(2 - 2 * t) / 2;
		return nombre.StartsWith("easeOut") ? 1 - f(1 - t) : f(t);
	}
}
