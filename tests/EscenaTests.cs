/*
 * Checks scene behaviours outside the hero: the start menu's level choice, the exit button, the
 * sound bank, looping rotation and colour tweens, enemy and guide colouring, brick placement, a
 * timed hint, the fading and draggable camera, the follow camera and music that survives a scene
 * load. Each test builds only the objects it needs with Escenario, advances simulated time with
 * Engine.Frame or Engine.Run, then asserts on transforms, materials, saved prefs, the loaded level
 * name or the recorded clips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class EscenaTests : Prueba {
	[Fact]
	public void EmpezarLlevaAlMapaConNivelGuardadoYSinoAlTutorial() {
		GameObject menu = Escenario.Objeto("Menu", typeof(AccionesInicio));
		// With no saved "nivel" key the first start goes to the tutorial loader; once nivel is 2
		// the same message loads the map loader instead.
		menu.SendMessage("iniciarJuego");
		Assert.Equal("loadingTutorial", Application.loadedLevelName);
		PlayerPrefs.SetInt("nivel", 2);
		menu.SendMessage("iniciarJuego");
		Assert.Equal("loadingMapa", Application.loadedLevelName);
	}

	[Fact]
	public void ElBotonSalirSeRotulaYCierraElJuego() {
		GameObject salir = Escenario.Objeto("Salir", typeof(Cerrar));
		Text texto = Escenario.Hijo(salir, "Text", typeof(Text)).GetComponent<Text>();
		Engine.Frame();
		Assert.Equal("Exit Game ", texto.text);
		salir.SendMessage("cerrar");
		Engine.Run(1);
		// Time stops at 0.02 although a full second was requested, so the quit takes effect after
		// the first frame.
		Assert.Equal(0.02f, Time.time);
	}

	[Fact]
	public void CadaSonidoSuenaUnaVezEnLaFuenteDeAudios() {
		Escenario.Nivel(typeof(Caminar));
		foreach (string sonido in new[] { "Disparo", "Led", "Bomba", "Lastimar", "Escudo", "Vidas", "Switch" })
			GameObject.Find("Audios").SendMessage("play" + sonido);
		// Seven messages give eight clips: playLed plays both "led" and "led2", and playSwitch
		// plays the clip named "swidth".
		Assert.Equal(new[] { "disparo", "led", "led2", "bomba", "lastimar", "escudo", "vidas", "swidth" }, Sonidos());
	}

	[Fact]
	public void ElRotadorGiraTrasEsperarYVuelveAEmpezar() {
		Rotar rotar = Escenario.Objeto("aspa", typeof(Rotar)).GetComponent<Rotar>();
		(rotar.direccion, rotar.valorDireccion, rotar.velocidad, rotar.tiempoEspera, rotar.easetype, rotar.loopType) = ("z", 90, 90, 1, "linear", "loop");
		// The one-second wait leaves the angle at 0 at t = 1.
		Engine.Run(1);
		Assert.Equal(0, rotar.transform.eulerAngles.z);
		// Half a second into the 90-degree turn the angle is 45.
		Engine.Run(0.5f);
		Assert.Equal(45, rotar.transform.eulerAngles.z, 2f);
		// At t = 2.5 it reads 45 again: the loop restarted from 0 after reaching 90 instead of
		// holding there or running back.
		Engine.Run(1);
		Assert.Equal(45, rotar.transform.eulerAngles.z, 2f);
	}

	[Fact]
	public void ElColorVaYVieneSinFin() {
		CambiarColor cambiar = Escenario.Objeto("cristal", typeof(Renderer), typeof(CambiarColor)).GetComponent<CambiarColor>();
		(cambiar.tiempo, cambiar.tiempoEspera) = (1, 0.5f);
		Material material = cambiar.GetComponent<Renderer>().material;
		// Before the 0.5 s wait ends the material is still white; after it, each one-second step
		// lands on the next end of the cycle, compared on the blue channel to within 0.01.
		Engine.Run(0.48f);
		Assert.Equal(Color.white, material.color);
		Engine.Run(0.06f);
		foreach (Color color in new[] { cambiar.color, Color.white, cambiar.color }) {
			Engine.Run(1);
			Assert.Equal(color.b, material.color.b, 0.01f);
		}
	}

	[Fact]
	public void ElEnemigoSeEtiquetaYTomaSuColor() {
		CambioColorEnemigo enemigo = Escenario.Objeto("enemigo", typeof(Renderer), typeof(CambioColorEnemigo)).GetComponent<CambioColorEnemigo>();
		(enemigo.colorR, enemigo.colorG, enemigo.colorB) = (0.1f, 0.2f, 0.3f);
		Engine.Frame();
		Assert.Equal(("Enemigo", new Color(0.1f, 0.2f, 0.3f, 1)), (enemigo.tag, enemigo.GetComponent<Renderer>().material.color));
	}

	[Fact]
	public void LaGuiaTomaRojoAzulOVerdeSegunColorRandom() {
		DisparoGuia[] guias = Enumerable.Range(0, 30).Select(i => Escenario.Objeto("guia", typeof(Renderer), typeof(DisparoGuia)).GetComponent<DisparoGuia>()).ToArray();
		Engine.Frame();
		Color[] colores = { Color.red, Color.blue, Color.green };
		// colorRandom runs 1 to 3 and picks red, blue or green in that order; with 30 objects all
		// three values are expected to occur.
		Assert.All(guias, g => Assert.Equal(colores[g.colorRandom - 1], g.GetComponent<Renderer>().material.color));
		Assert.Equal(3, guias.Select(g => g.colorRandom).Distinct().Count());
	}

	[Fact]
	public void UnClicPoneUnLadrilloDondeApunta() {
		Escenario.Nivel(typeof(Caminar));
		Detector detector = Escenario.Objeto("detector", typeof(Detector)).GetComponent<Detector>();
		detector.brick = Engine.Prefab("ladrillo").transform;
		Input.PressMouse(new Vector3(400, 450, 0));
		Engine.Frame();
		// The brick lands at x 0, z 0 and y = -10·tan(π/6) ≈ -5.774.
		Cerca(new Vector3(0, -10 * MathF.Tan(MathF.PI / 6), 0), GameObject.Find("ladrillo(Clone)").transform.position);
	}

	[Fact]
	public void LaSugerenciaSeApagaALosSieteSegundos() {
		GameObject sugerencia = Escenario.Objeto("sugerencia", typeof(DesactivarSugerencias));
		Engine.Run(6.98f);
		Assert.True(sugerencia.activeSelf);
		Engine.Run(0.04f);
		Assert.False(sugerencia.activeSelf);
	}

	[Fact]
	public void LaCamaraApareceDelNegroYSeArrastraAlReves() {
		Escenario.Nivel(typeof(Caminar));
		Engine.Frame();
		Material fundido = GameObject.Find("iTween Camera Fade").GetComponent<Renderer>().material;
		List<float> cubre = new List<float>();
		Engine.Run(0.48f, () => cubre.Add(fundido.color.a));
		// The fade overlay starts more than 0.7 opaque and its alpha falls on every frame,
		// reaching 0 within 0.48 s.
		Assert.True(cubre[0] > 0.7f && cubre.Zip(cubre.Skip(1)).All(par => par.First > par.Second));
		Assert.Equal(0, fundido.color.a);
		Input.AddTouch(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, -20) });
		Engine.Frame();
		// A drag of (10, -20) moves the camera by (-1, 2): opposite to the finger and scaled by
		// 0.1, with z kept at -10.
		Cerca(new Vector3(-1, 2, -10), Camera.main.transform.position);
	}

	[Theory]
	[InlineData(-15, 0, -14.9f, 0)]
	[InlineData(17, 0, 16.9f, 0)]
	[InlineData(0, -10, 0, -9.9f)]
	[InlineData(0, 15, 0, 14.9f)]
	public void LaCamaraNoSaleDeSusLimites(float x, float y, float dentroX, float dentroY) {
		// Each case starts just outside one edge; after a drag the camera sits 0.1 inside that
		// edge, keeping x within -14.9 to 16.9 and y within -9.9 to 14.9.
		Escenario.Nivel(typeof(Caminar));
		Camera.main.transform.position = new Vector3(x, y, -10);
		Input.AddTouch(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(50, 50) });
		Engine.Frame();
		Assert.Equal(new Vector3(dentroX, dentroY, -10), Camera.main.transform.position);
	}

	[Fact]
	public void LaCamaraSigueDesdeAtrasAmortiguandoLaAlturaYMiraAlObjetivo() {
		Transform objetivo = Escenario.Objeto("rey").transform;
		objetivo.position = new Vector3(1, 2, 3);
		SmoothFollow sigue = Escenario.Objeto("camara", typeof(SmoothFollow)).GetComponent<SmoothFollow>();
		(sigue.heightDamping, sigue.rotationDamping) = (2, 3);
		Engine.Frame();
		Assert.Equal(Vector3.zero, sigue.transform.position);
		sigue.target = objetivo;
		Engine.Frame();
		// Before a target is set the camera stays at the origin; after one 0.02 s frame with
		// height damping 2 it has covered 0.04 of its 2.11 height, at the target's x and 9.84
		// behind it in z.
		Cerca(new Vector3(1, 2.11f * 0.04f, 3 - 9.84f), sigue.transform.position);
		Engine.Run(5);
		Assert.Equal(2.11f, sigue.transform.position.y, 0.001f);
		Vector3 mira = sigue.transform.rotation * Vector3.forward, hacia = objetivo.position - sigue.transform.position;
		// The cosine between the camera's forward axis and the direction to the target is 1, so
		// once settled it looks straight at the target.
		Assert.Equal(1, (mira.x * hacia.x + mira.y * hacia.y + mira.z * hacia.z) / hacia.magnitude, 0.001f);
	}

	[Fact]
	public void LaMusicaSobreviveAlCambioDeEscena() {
		GameObject musica = Escenario.Objeto("musica", typeof(noQuitarMusica));
		GameObject otro = Escenario.Objeto("otro");
		SceneManager.LoadScene("nivel-1");
		Engine.Frame();
		// A destroyed object converts to false: the music object survives the scene load and the
		// plain one does not.
		Assert.Equal((true, false), ((bool)musica, (bool)otro));
	}
}
