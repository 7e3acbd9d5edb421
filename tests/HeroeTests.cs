/*
 * Tests the hero controllers Caminar, CaminarTutorial and CaminarWindows: facing and walking or
 * running toward taps or arrow keys, standing still behind the shield, timed shooting after
 * release, the camera zoom on a pickup, the force ramp on ice and the tutorial's step-by-step
 * hints. Theories run the same checks against more than one controller type and reach
 * controller-specific fields through dynamic. Input is simulated with the Input helper and
 * Prueba's tap points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeroeTests : Prueba {
	[Theory]
	[InlineData(typeof(Caminar))]
	[InlineData(typeof(CaminarTutorial))]
	public void MiraAlLadoDelToqueCaminaYCorreHaciaAlli(Type caminar) {
		Transform rey = Escenario.Nivel(caminar).transform;
		Animator animacion = rey.GetComponent<Animator>();
		// Pressing right walks the hero at 4.5 units per second, facing 0; the expected x covers
		// 0.98 s of the one-second run.
		Input.PressMouse(derecha);
		Engine.Run(1);
		Assert.Equal(0, rey.eulerAngles.y, 0.01f);
		Assert.Equal(0, animacion.GetInteger("caminar"));
		Assert.Equal(4.5f * 0.98f, rey.position.x, 0.01f);
		// After release the walk integer becomes 1 and x stays put.
		Input.ReleaseMouse();
		Engine.Run(1);
		Assert.Equal(1, animacion.GetInteger("caminar"));
		Assert.Equal(4.5f * 0.98f, rey.position.x, 0.01f);
		// A double press to the left turns the hero to 180 and runs it at 8.5 units per second:
		// 4.41 - 8.33 ≈ -3.92.
		Input.PressMouse(izquierda, 2);
		Engine.Run(1);
		Assert.Equal(180, rey.eulerAngles.y, 0.01f);
		Assert.Equal(4.5f * 0.98f - 8.5f * 0.98f, rey.position.x, 0.01f);
	}

	[Theory]
	[InlineData(typeof(Caminar), typeof(Bloquear))]
	[InlineData(typeof(CaminarTutorial), typeof(BloquearTutorial))]
	public void ConElEscudoNoSeMueveNiSeGira(Type caminar, Type bloquear) {
		GameObject rey = Escenario.Nivel(caminar);
		dynamic heroe = rey.GetComponent(caminar);
		GameObject boton = Escenario.Objeto("escudo", bloquear);
		Engine.Frame();
		Assert.False(GameObject.Find("Canvas").transform.GetChild(2).gameObject.activeSelf);
		boton.SendMessage("proteger", true);
		// With the shield up a double tap left neither moves nor turns the hero; lowering it
		// clears both flags at once, without a frame.
		Tocar(izquierda, 2);
		Engine.Run(1);
		Assert.True(heroe.protegido);
		Assert.True(rey.GetComponent<Animator>().GetBool("bloquear"));
		Assert.Equal(0, rey.transform.position.x);
		Assert.Equal(0, rey.transform.eulerAngles.y);
		boton.SendMessage("proteger", false);
		Assert.False(heroe.protegido);
		Assert.False(rey.GetComponent<Animator>().GetBool("bloquear"));
	}

	[Fact]
	public void TrasSoltarDisparaCadaTiempoParaDispararHastaOtraPulsacion() {
		GameObject rey = Escenario.Nivel(typeof(Caminar));
		rey.transform.position = new Vector3(2, 1, 0);
		// Shot speed 0 keeps each clone at its spawn point, which is the hero's x and y with z
		// -18.
		rey.GetComponent<Caminar>().disparo.GetComponent<Disparo>().velocidad_disparo = 0;
		Tocar(derecha);
		Engine.Run(1.1f);
		Disparo[] disparos = UnityEngine.Object.FindObjectsOfType<Disparo>();
		Assert.Equal(new[] { "disparo(Clone)", "disparo(Clone)" }, disparos.Select(d => d.name));
		Assert.All(disparos, d => Assert.Equal((2, 1, -18), (d.transform.position.x, d.transform.position.y, d.transform.position.z)));
		Assert.Equal(new[] { "disparo", "disparo" }, Sonidos());
		// Pressing again stops the automatic fire: a further second adds no shot.
		Input.PressMouse(derecha);
		Engine.Run(1);
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<Disparo>().Length);
	}

	[Fact]
	public void UnaRecogidaAcercaLaCamaraDe60A50YLaDevuelve() {
		GameObject rey = Escenario.Nivel(typeof(Caminar));
		GameObject pocion = Escenario.Objeto("pocion", typeof(AumentaPuntos));
		Engine.Frame();
		pocion.SendMessage("OnTriggerEnter", rey.GetComponent<Collider>());
		List<float> vistas = new List<float>();
		Engine.Run(1, () => vistas.Add(Camera.main.fieldOfView));
		// With consecutive repeats dropped, the field of view steps 60, 59 … 50 and back up 51 …
		// 60 within one second.
		Assert.Equal(Enumerable.Range(50, 11).Reverse().Concat(Enumerable.Range(51, 10)).Select(v => (float)v), vistas.Where((v, i) => i == 0 || v != vistas[i - 1]));
	}

	[Theory]
	[InlineData(typeof(Caminar))]
	[InlineData(typeof(CaminarTutorial))]
	[InlineData(typeof(CaminarWindows))]
	public void EnElHieloLaFuerzaSigueAlPasoYTrasSoltarBajaUnoCada03Segundos(Type caminar) {
		GameObject rey = Escenario.Nivel(caminar);
		((dynamic)rey.GetComponent(caminar)).deslizable = true;
		GameObject hielo = Escenario.Objeto("hielo");
		hielo.tag = "piso_hielo";
		List<float> fuerzas = new List<float>();
		// Keeps the hero on the ice for one frame and records the resulting constant force's x.
		Action pisar = () => {
			rey.SendMessage("OnCollisionStay", new Collision(hielo));
			fuerzas.Add(rey.GetComponent<ConstantForce>().relativeForce.x);
		};
		bool teclado = caminar == typeof(CaminarWindows);
		if (teclado) Input.PressKey(KeyCode.RightArrow); else Input.PressMouse(derecha);
		Engine.Run(0.1f, pisar);
		// After 0.1 s of walking on ice the force is 17; leaving the ice drops it to 0 at once,
		// and running raises it to 23.
		Assert.Equal(17, fuerzas.Last());
		rey.SendMessage("OnCollisionExit", new Collision(hielo));
		Assert.Equal(0, rey.GetComponent<ConstantForce>().relativeForce.x);
		if (teclado) Input.PressKey(KeyCode.UpArrow); else Input.PressMouse(derecha, 2);
		Engine.Run(0.1f, pisar);
		Assert.Equal(23, fuerzas.Last());
		// Released, pressed again and released: one countdown, not two side by side.
		if (teclado) Input.ReleaseKey(KeyCode.RightArrow); else Input.ReleaseMouse();
		Engine.Run(0.1f, pisar);
		if (teclado) Input.PressKey(KeyCode.RightArrow); else Input.PressMouse(derecha, 2);
		Engine.Run(0.1f, pisar);
		if (teclado) Input.ReleaseKey(KeyCode.RightArrow); else Input.ReleaseMouse();
		fuerzas.Clear();
		Engine.Run(8, pisar);
		// Once released the force falls from 23 to 0 one step at a time, each value from 22 to 1
		// lasting 14 to 16 frames, about 0.3 s at 0.02 s a frame.
		Assert.Equal(Enumerable.Range(0, 24).Reverse().Select(f => (float)f), fuerzas.Distinct());
		Assert.All(Enumerable.Range(1, 22), f => Assert.InRange(fuerzas.Count(x => x == f), 14, 16));
	}

	[Fact]
	public void ConFlechasCaminaCorreSeParaDisparaYConEspacioSeProtege() {
		GameObject rey = Escenario.Nivel(typeof(CaminarWindows));
		CaminarWindows heroe = rey.GetComponent<CaminarWindows>();
		Animator animacion = rey.GetComponent<Animator>();
		Input.PressKey(KeyCode.LeftArrow);
		Engine.Run(1);
		Assert.Equal(180, rey.transform.eulerAngles.y, 0.01f);
		Assert.Equal(0, animacion.GetInteger("caminar"));
		// The left arrow turns the hero to 180 and walks it at 5 units per second for 0.98 s.
		Assert.Equal(-5 * 0.98f, rey.transform.position.x, 0.01f);
		Input.PressKey(KeyCode.UpArrow);
		Engine.Run(1);
		// Adding the up arrow runs at 9; the 5·0.02 term is one more frame at walking speed before
		// the run applies.
		Assert.Equal(-5 * 0.98f - 5 * 0.02f - 9 * 0.98f, rey.transform.position.x, 0.01f);
		Input.ReleaseKey(KeyCode.LeftArrow);
		Input.ReleaseKey(KeyCode.UpArrow);
		Engine.Frame();
		float x = rey.transform.position.x;
		Engine.Run(1);
		// Releasing both keys stops the hero in place, and by a second later three shots have been
		// fired, each with its sound.
		Assert.Equal(x, rey.transform.position.x);
		Assert.Equal(1, animacion.GetInteger("caminar"));
		Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<Disparo>().Length);
		Assert.Equal(new[] { "disparo", "disparo", "disparo" }, Sonidos());
		Input.PressKey(KeyCode.Space);
		Input.PressKey(KeyCode.RightArrow);
		Engine.Run(1);
		Assert.True(heroe.protegido);
		Assert.True(animacion.GetBool("bloquear"));
		// Space raises the shield, so pressing right neither moves nor turns the hero; releasing
		// space lowers it on the next frame.
		Assert.Equal((x, 180f), (rey.transform.position.x, MathF.Round(rey.transform.eulerAngles.y)));
		Input.ReleaseKey(KeyCode.Space);
		Engine.Frame();
		Assert.False(heroe.protegido);
		Assert.False(animacion.GetBool("bloquear"));
	}

	[Fact]
	public void ElTutorialAvanzaConCadaGestoHastaLosObjetivos() {
		Escenario.Nivel(typeof(CaminarTutorial));
		string[] pistas = { "mano_drch", "area_drch", "texto_drch", "mano_izq", "area_izq", "texto_izq",
			"mano_run_drch", "area_run_drch", "texto_run_drch", "mano_drag_down", "area_drag_down", "texto_drag_down" };
		// Texts get a Text and the rest an Image; visibles lists the enabled hints by the part
		// after the first underscore.
		foreach (string pista in pistas) Escenario.Objeto(pista, pista.StartsWith("texto") ? typeof(Text) : typeof(Image), typeof(Animator));
		Text how = Escenario.Objeto("how", typeof(Text)).GetComponent<Text>();
		Escenario.Objeto("tutorial", typeof(Tutorial));
		GameObject escudo = Escenario.Objeto("escudo", typeof(BloquearTutorial));
		Func<string> visibles = () => string.Join(" ", pistas.Where(p => GameObject.Find(p).GetComponent<Behaviour>().enabled).Select(p => p.Substring(p.IndexOf('_') + 1)));
		Engine.Frame();
		Assert.Equal("drch drch drch", visibles());
		// A tap on the wrong side leaves the step unchanged; only right, then left, then a double
		// tap right, then raising the shield advance it.
		Tocar(izquierda);
		Assert.Equal("drch drch drch", visibles());
		Tocar(derecha);
		Assert.Equal("izq izq izq", visibles());
		Tocar(derecha);
		Assert.Equal("izq izq izq", visibles());
		Tocar(izquierda);
		Assert.Equal(("How to Run", "run_drch run_drch run_drch"), (how.text, visibles()));
		Tocar(derecha, 2);
		Assert.Equal(("How to Protect", "drag_down drag_down drag_down"), (how.text, visibles()));
		escudo.SendMessage("proteger", true);
		Engine.Frame();
		// After the last step the objectives level loads between 1.4 s and 1.6 s later.
		Assert.Equal(("You're Ready!", ""), (how.text, visibles()));
		Engine.Run(1.4f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("objetivos", Application.loadedLevelName);
	}
}
