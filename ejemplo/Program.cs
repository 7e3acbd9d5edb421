// The start: plays the engine's part and no more. It builds the menu and one level, feeds a short
// input, delivers the contacts that physics would report, and prints what the scripts make of it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

GameObject menu = Escenario.Objeto("Menu", typeof(AccionesInicio));
GameObject salir = Escenario.Objeto("Salir", typeof(Cerrar));
Escenario.Hijo(salir, "Text", typeof(Text));
Engine.Frame();
Console.WriteLine("menú: botón \"" + salir.transform.Find("Text").GetComponent<Text>().text + "\"; se pulsa empezar");
menu.SendMessage("iniciarJuego");
// Engine.Cargar only queues the current root objects, so a load that iniciarJuego starts is
// carried out by this frame, which destroys the menu before the level is built.
Engine.Frame();
Console.WriteLine("escena: " + Application.loadedLevelName);

PlayerPrefs.SetFloat("energia", 70);
PlayerPrefs.SetFloat("energiaInicial", 100);
PlayerPrefs.SetInt("vidas", 3);
GameObject rey = Escenario.Nivel(typeof(Caminar));
GameObject pickup = Escenario.Objeto("pocion", typeof(Collider), typeof(AumentaPuntos));
// Contacto needs the two within 1 on x, so rey, which starts at x 0, first touches the pickup once
// its x passes 1.5.
pickup.transform.position = new Vector3(2.5f, 0, 0);
pickup.GetComponent<AumentaPuntos>().puntosSumar = 20;
GameObject led = Escenario.Objeto("led", typeof(Animator), typeof(Renderer), typeof(ParticleSystem), typeof(Collider), typeof(ColisionLed));
// A shot touches the led only within 0.5 of z = 5 and within 1 of x = 4.5.
led.transform.position = new Vector3(4.5f, 0, 5);
led.tag = "led";

// Keys are frame counts at 0.02 s a frame, so frame 25 is half a second in. 600 lies right of the
// 400-pixel screen centre and 200 left of it, and the second press is a double click.
Dictionary<int, Action> entrada = new Dictionary<int, Action> {
	[25] = () => Input.PressMouse(new Vector3(600, 300, 0)),
	[75] = Input.ReleaseMouse,
	[175] = () => Input.PressMouse(new Vector3(200, 300, 0), 2),
	[200] = Input.ReleaseMouse,
};
// Pairs already reported, so that each pair gets OnTriggerEnter only once in the whole run.
HashSet<(GameObject, GameObject)> tocando = new HashSet<(GameObject, GameObject)>();
List<AudioClip> sonidos = GameObject.Find("Audios").GetComponent<AudioSource>().played;
int cuadro = 0, oidos = 0;
// Six seconds at the 0.02 s step is 300 frames, or fewer if a script calls Application.Quit.
Engine.Run(6, () => {
	if (entrada.TryGetValue(cuadro, out Action accion)) accion();
	Contacto(pickup, rey);
	foreach (Disparo disparo in UnityEngine.Object.FindObjectsOfType<Disparo>()) Contacto(disparo.gameObject, led);
	// Prints on every 25th frame, half a second apart.
	if (++cuadro % 25 != 0) return;
	Console.WriteLine($"t={Time.time:0.0}s rey x={rey.transform.position.x:0.00} giro={rey.transform.eulerAngles.y:0}"
		+ $" disparos={UnityEngine.Object.FindObjectsOfType<Disparo>().Length} energia={PlayerPrefs.GetFloat("energia")}"
		+ $" vidas={PlayerPrefs.GetInt("vidas")} fov={Camera.main.fieldOfView} led={led.GetComponent<Animator>().GetBool("push")}"
		+ " sonidos: " + string.Join(" ", sonidos.Skip(oidos).Select(s => s.name)));
	// Only clips added after this count are printed next time.
	oidos = sonidos.Count;
});

// Physics reports OnTriggerEnter to the object once, when the other's box first overlaps it.
void Contacto(GameObject objeto, GameObject otro) {
	Vector3 d = objeto.transform.position - otro.transform.position;
	// The first test skips a destroyed shot. The box reaches 1 to each side on x and y and 0.5 on
	// z.
	bool cerca = objeto && Math.Abs(d.x) < 1 && Math.Abs(d.y) < 1 && Math.Abs(d.z) < 0.5f;
	// HashSet.Add gives false for a pair already there, so leaving and coming back sends nothing
	// more.
	if (cerca && tocando.Add((objeto, otro))) objeto.SendMessage("OnTriggerEnter", otro.GetComponent<Collider>());
}
