/*
 * Tests level rules that act on saved state: potions and hearts raise energy and lives in
 * PlayerPrefs and stay gone once taken, enemies and shots drain energy unless shielded, running
 * out of energy costs a life with a short immunity, and running out of lives or falling changes
 * scene. It also covers the shadow, both kinds of shot, the led, the drop switch, platform
 * switches and breakable boxes. Herido primes energy and lives before building the level, and
 * Enemigo and UnDisparo build the bare colliders the hero and props react to.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class NivelTests : Prueba {
	[Fact]
	public void LasPocionesSumanEnergiaHastaLaInicialYNoVuelvenAParecer() {
		PlayerPrefs.SetFloat("energia", 60);
		PlayerPrefs.SetFloat("energiaInicial", 100);
		GameObject rey = Escenario.Nivel(typeof(Caminar));
		GameObject[] pociones = { Escenario.Objeto("pocion", typeof(AumentaPuntos)), Escenario.Objeto("pocion", typeof(AumentaPuntos)) };
		pociones[0].transform.position = new Vector3(3, 1, 0);
		pociones[1].transform.position = new Vector3(5, 1, 0);
		Engine.Frame();
		// A collider that is not the hero's leaves energy at 60.
		pociones[0].SendMessage("OnTriggerEnter", GameObject.Find("Audios").AddComponent<Collider>());
		Assert.Equal(60, PlayerPrefs.GetFloat("energia"));
		// Each potion adds 30: 60 + 30 = 90, then 90 + 30 = 120 capped at the initial 100; the
		// potion is gone within two frames.
		foreach ((GameObject pocion, float energia) in pociones.Zip(new[] { 90f, 100f })) {
			pocion.GetComponent<AumentaPuntos>().puntosSumar = 30;
			pocion.SendMessage("OnTriggerEnter", rey.GetComponent<Collider>());
			Engine.Frame();
			Engine.Frame();
			Assert.False(pocion);
			Assert.Equal(energia, PlayerPrefs.GetFloat("energia"));
		}
		// Taken pickups are recorded under "vidas_" plus their x and y, so a new potion at (3, 1)
		// destroys itself on its first frame.
		Assert.True(PlayerPrefs.HasKey("vidas_3-1") && PlayerPrefs.HasKey("vidas_5-1"));
		// Each pickup plays green particles on the hero and the "vidas" clip, and zooms the camera
		// below 60.
		Assert.Equal((Color.green, true), (rey.GetComponent<ParticleSystem>().startColor, rey.GetComponent<ParticleSystem>().isPlaying));
		Assert.Equal(new[] { "vidas", "vidas" }, Sonidos());
		Assert.True(Camera.main.fieldOfView < 60);
		GameObject tomada = Escenario.Objeto("pocion", typeof(AumentaPuntos));
		tomada.transform.position = new Vector3(3, 1, 0);
		Engine.Frame();
		Assert.False(tomada);
	}

	[Fact]
	public void ElCorazonSumaVidasSinTopeYNoVuelveAParecer() {
		PlayerPrefs.SetInt("vidas", 9);
		GameObject rey = Escenario.Nivel(typeof(Caminar));
		GameObject corazon = Escenario.Objeto("corazon", typeof(AumentarVidas));
		corazon.transform.position = new Vector3(4, 2, 0);
		corazon.GetComponent<AumentarVidas>().vidasSumar = 5;
		Engine.Frame();
		corazon.SendMessage("OnTriggerEnter", rey.GetComponent<Collider>());
		Engine.Run(0.04f);
		// Lives are not capped: 9 + 5 = 14.
		Assert.Equal(14, PlayerPrefs.GetInt("vidas"));
		Assert.True(PlayerPrefs.HasKey("vidas_4-2"));
		Assert.Equal((new Color(1, 0.7f, 0.1f, 0.8f), true), (rey.GetComponent<ParticleSystem>().startColor, rey.GetComponent<ParticleSystem>().isPlaying));
		Assert.Equal(new[] { "vidas" }, Sonidos());
		Assert.True(Camera.main.fieldOfView < 60);
		Assert.False(corazon);
		GameObject tomado = Escenario.Objeto("corazon", typeof(AumentarVidas));
		tomado.transform.position = new Vector3(4, 2, 0);
		Engine.Frame();
		Assert.False(tomado);
	}

	/// <summary>
	/// Primes energy, an initial energy of 100 and the life count, builds the level and runs one
	/// frame before returning the hero.
	/// </summary>
	GameObject Herido(float energia, int vidas) {
		PlayerPrefs.SetFloat("energia", energia);
		PlayerPrefs.SetFloat("energiaInicial", 100);
		PlayerPrefs.SetInt("vidas", vidas);
		GameObject rey = Escenario.Nivel(typeof(Caminar));
		Engine.Frame();
		return rey;
	}

	/// <summary>
	/// Builds a bare collider tagged "Enemigo".
	/// </summary>
	static Collider Enemigo() {
		GameObject enemigo = Escenario.Objeto("enemigo", typeof(Collider));
		enemigo.tag = "Enemigo";
		return enemigo.GetComponent<Collider>();
	}

	[Fact]
	public void LosGolpesYLosDisparosRestanEnergiaSalvoConEscudo() {
		GameObject rey = Herido(80, 3);
		Animator animacion = rey.GetComponent<Animator>();
		rey.SendMessage("OnTriggerStay", Enemigo());
		// An enemy touch costs 10 energy, sets golpe and plays red particles; retornarEstadoAnim
		// clears the flag.
		Assert.Equal(70, PlayerPrefs.GetFloat("energia"));
		Assert.True(animacion.GetBool("golpe"));
		Assert.Equal((Color.red, true), (rey.GetComponent<ParticleSystem>().startColor, rey.GetComponent<ParticleSystem>().isPlaying));
		rey.SendMessage("retornarEstadoAnim");
		Assert.False(animacion.GetBool("golpe"));
		rey.SendMessage("OnCollisionStay", new Collision(Enemigo().gameObject));
		Collider disparo = UnDisparo();
		rey.SendMessage("OnTriggerStay", disparo);
		Engine.Frame();
		// An enemy collision and a shot together cost 15 more, 70 to 55, and the shot is
		// destroyed.
		Assert.Equal(55, PlayerPrefs.GetFloat("energia"));
		Assert.False(disparo);
		rey.GetComponent<Caminar>().protegido = true;
		disparo = UnDisparo();
		rey.SendMessage("OnTriggerStay", disparo);
		Engine.Frame();
		// With protegido set the shot is still destroyed but costs nothing, and plays "escudo"
		// instead of "lastimar".
		Assert.Equal(55, PlayerPrefs.GetFloat("energia"));
		Assert.False(disparo);
		Assert.Equal(new[] { "lastimar", "lastimar", "lastimar", "escudo" }, Sonidos());
	}

	[Fact]
	public void SinEnergiaSePierdeUnaVidaConTresSegundosInmune() {
		GameObject rey = Herido(5, 2);
		GameObject aviso = GameObject.Find("Canvas").transform.GetChild(2).gameObject;
		rey.SendMessage("OnTriggerStay", Enemigo());
		// 10 damage against 5 energy costs a life: 2 becomes 1, energy refills to 100, the hero
		// turns half transparent, the warning shows and the label reads "X 1".
		Assert.Equal((1, 100f), (PlayerPrefs.GetInt("vidas"), PlayerPrefs.GetFloat("energia")));
		Assert.Equal(0.5f, rey.GetComponent<Renderer>().material.color.a);
		Assert.True(aviso.activeSelf);
		Assert.Equal("X 1", GameObject.Find("vidas_x").GetComponent<Text>().text);
		// Contact on every frame for 2.9 s takes no energy; by 3.1 s the hero is opaque, the
		// warning hidden and the next touch costs 10 again.
		Engine.Run(2.9f, () => rey.SendMessage("OnTriggerStay", Enemigo()));
		Assert.Equal(100, PlayerPrefs.GetFloat("energia"));
		Engine.Run(0.2f);
		Assert.Equal((1f, false), (rey.GetComponent<Renderer>().material.color.a, aviso.activeSelf));
		rey.SendMessage("OnTriggerStay", Enemigo());
		Assert.Equal(90, PlayerPrefs.GetFloat("energia"));
	}

	[Fact]
	public void SinVidasSeAcabaElJuegoYUnaCaidaRecargaElNivel() {
		SceneManager.LoadScene("nivel-1");
		GameObject rey = Herido(5, 0);
		rey.SendMessage("OnTriggerStay", Enemigo());
		// With 0 lives the hit loads "game-over".
		Assert.Equal("game-over", Application.loadedLevelName);
		Engine.Reset();
		SceneManager.LoadScene("nivel-1");
		rey = Herido(50, 2);
		// Falling to y -16 reloads "nivel-1" within a second, spends a life and refills energy,
		// and the old hero is destroyed.
		rey.transform.position = new Vector3(0, -16, 0);
		Engine.Run(1);
		Assert.Equal(("nivel-1", 1, 100f), (Application.loadedLevelName, PlayerPrefs.GetInt("vidas"), PlayerPrefs.GetFloat("energia")));
		Assert.False(rey);
	}

	[Fact]
	public void LaSombraSeVeSoloSobreUnSueloMasBajo() {
		GameObject rey = Herido(50, 2);
		Material sombra = rey.transform.GetChild(0).GetComponent<Renderer>().material;
		Assert.Equal(0, sombra.color.a);
		GameObject pared = Escenario.Objeto("pared");
		rey.SendMessage("OnCollisionStay", new Collision(pared));
		// Contact with a wall at the hero's height keeps the shadow hidden; a floor 1.5 below
		// shows it at alpha 0.7, and leaving that floor hides it again.
		Assert.Equal(0, sombra.color.a);
		GameObject suelo = Escenario.Objeto("suelo");
		suelo.transform.position = new Vector3(0, -1.5f, 0);
		rey.SendMessage("OnCollisionStay", new Collision(suelo));
		Assert.Equal(0.7f, sombra.color.a);
		rey.SendMessage("OnCollisionExit", new Collision(suelo));
		Assert.Equal(0, sombra.color.a);
	}

	[Fact]
	public void ElDisparoAvanzaSeHundeTrasElHeroeYDesapareceEnZ10() {
		GameObject rey = Escenario.Nivel(typeof(Caminar));
		Disparo disparo = Object.Instantiate(rey.GetComponent<Caminar>().disparo, new Vector3(0, 0, -18), Quaternion.identity).GetComponent<Disparo>();
		Engine.Run(0.5f);
		// The shot moves 20 units per second: from z -18 it reaches -8 after 0.5 s.
		Assert.Equal(-8, disparo.transform.position.z, 0.01f);
		Assert.Equal((0, 1000), (disparo.GetComponent<Renderer>().sortingOrder, disparo.GetComponent<ParticleSystem>().maxParticles));
		// By z 2 it draws at sorting order -100 with no particles.
		Engine.Run(0.5f);
		Assert.Equal((-100, 0), (disparo.GetComponent<Renderer>().sortingOrder, disparo.GetComponent<ParticleSystem>().maxParticles));
		Engine.Run(0.4f);
		Assert.True(disparo);
		// It is destroyed between 1.4 s and 1.42 s, once z passes -18 + 20·1.4 = 10.
		Engine.Run(0.02f);
		Assert.False(disparo);
	}

	[Fact]
	public void ElDisparoEnciendeElLedExplotaLaBombaYDestellaEnElHeroe() {
		GameObject rey = Escenario.Nivel(typeof(Caminar));
		GameObject led = Escenario.Objeto("led", typeof(Animator), typeof(Renderer), typeof(ParticleSystem), typeof(Collider));
		led.tag = "led";
		led.transform.position = new Vector3(1, 2, 3);
		GameObject bomba = Escenario.Objeto("bomba-1", typeof(Collider));
		bomba.tag = "bomba";
		bomba.transform.position = new Vector3(4, 0, 0);
		GameObject chuzos = Escenario.Objeto("arma-aerea-chuzos", typeof(Collider));
		Transform prefab = rey.GetComponent<Caminar>().disparo;
		GameObject[] disparos = new GameObject[4];
		GameObject[] blancos = { led, bomba, chuzos, rey };
		for (int i = 0; i < 4; i++) {
			disparos[i] = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity).gameObject;
			disparos[i].SendMessage("OnTriggerEnter", blancos[i].GetComponent<Collider>());
		}
		Engine.Frame();
		// The lit led turns green, plays particles and loses its "led" tag.
		Assert.Equal((true, Color.green, true, "Untagged"), (led.GetComponent<Animator>().GetBool("push"),
			led.GetComponent<Renderer>().material.color, led.GetComponent<ParticleSystem>().isPlaying, led.tag));
		Assert.Equal(new[] { "led", "led2", "bomba" }, Sonidos());
		// Shots that hit the led, bomb or chuzos are destroyed and the one hitting the hero
		// survives; an explosion appears at the bomb and flashes at the led and the hero.
		Assert.Equal(new[] { false, false, false, true }, System.Array.ConvertAll(disparos, d => (bool)d));
		Assert.Equal(bomba.transform.position, GameObject.Find("explosion(Clone)").transform.position);
		Assert.Equal(new[] { led.transform.position, rey.transform.position },
			Object.FindObjectsOfType<Transform>().Where(t => t.name == "destello(Clone)").Select(t => t.position));
	}

	[Fact]
	public void ElDisparoEnemigoAvanzaHaciaAtrasYDesapareceEnZMenos10() {
		GameObject disparo = Escenario.Objeto("disparo-enemigo", typeof(Disparo2));
		disparo.GetComponent<Disparo2>().velocidad_disparo = -20;
		Engine.Run(0.48f);
		// At -20 units per second the shot is at -9.6 after 0.48 s and gone by 0.52 s, past -10.
		Assert.Equal(-9.6f, disparo.transform.position.z, 0.01f);
		Engine.Run(0.04f);
		Assert.False(disparo);
	}

	[Fact]
	public void ElLedSeApagaAlAcabarSuAnimacion() {
		GameObject led = Escenario.Objeto("led", typeof(Animator), typeof(ColisionLed));
		Engine.Frame();
		led.GetComponent<Animator>().SetBool("push", true);
		// reiniciarAnim clears the push flag set just before.
		led.SendMessage("reiniciarAnim");
		Assert.False(led.GetComponent<Animator>().GetBool("push"));
	}

	[Fact]
	public void ElInterruptorSueltaUnaCopiaYDescansaDosSegundos() {
		Escenario.Nivel(typeof(Caminar));
		GameObject interruptor = Escenario.Objeto("interruptor", typeof(Animator), typeof(ParticleSystem), typeof(SoltarObjeto));
		GameObject arma = Escenario.Objeto("arma", typeof(Animator));
		arma.transform.position = new Vector3(5, 6, 0);
		interruptor.GetComponent<SoltarObjeto>().arma = arma;
		interruptor.GetComponent<SoltarObjeto>().clonDisparo = Engine.Prefab("roca");
		Engine.Frame();
		Collider[] disparos = { UnDisparo(), UnDisparo() };
		// Two shots in one frame trigger the switch once: one rock drops at the weapon, only the
		// first shot is destroyed, though both play "bomba".
		foreach (Collider disparo in disparos) interruptor.SendMessage("OnTriggerEnter", disparo);
		Engine.Frame();
		Assert.Equal((true, true, true), (interruptor.GetComponent<Animator>().GetBool("push"),
			arma.GetComponent<Animator>().GetBool("salto"), interruptor.GetComponent<ParticleSystem>().isPlaying));
		Assert.Equal(new[] { arma.transform.position }, Object.FindObjectsOfType<Transform>().Where(t => t.name == "roca(Clone)").Select(t => t.position));
		Assert.Equal((false, true), ((bool)disparos[0], (bool)disparos[1]));
		Assert.Equal(new[] { "bomba", "bomba" }, Sonidos());
		Engine.Run(2);
		// After two seconds both flags are clear and a further shot drops a second rock.
		Assert.False(interruptor.GetComponent<Animator>().GetBool("push") || arma.GetComponent<Animator>().GetBool("salto"));
		interruptor.SendMessage("OnTriggerEnter", disparos[1]);
		Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "roca(Clone)"));
	}

	/// <summary>
	/// Builds a platform with a child switch set to move it 5 units at speed 5 after a 0.5 s wait
	/// with linear easing.
	/// </summary>
	static SubirBajar Plataforma(string direccion, string loopType, bool auto = false) {
		SubirBajar interruptor = Escenario.Hijo(Escenario.Objeto("plataforma", typeof(Plataforma)), "interruptor", typeof(SubirBajar)).GetComponent<SubirBajar>();
		interruptor.direccion = direccion;
		interruptor.valorDireccion = 5;
		interruptor.velocidad = 5;
		interruptor.tiempoEspera = 0.5f;
		interruptor.easetype = "linear";
		interruptor.loopType = loopType;
		interruptor.auto = auto;
		return interruptor;
	}

	[Fact]
	public void CadaDisparoAlInterruptorLlevaLaPlataformaAUnExtremoYAhiLaPausa() {
		Escenario.Nivel(typeof(Caminar));
		SubirBajar interruptor = Plataforma("x", "pingPong");
		Transform plataforma = interruptor.transform.parent;
		Engine.Frame();
		Collider disparo = UnDisparo();
		interruptor.SendMessage("OnTriggerEnter", disparo);
		Engine.Run(0.5f);
		// During the wait the platform has not moved, but the switch has turned to 180 about y and
		// the shot is gone.
		Assert.Equal(0, plataforma.position.x, 0.01f);
		Assert.Equal(180, interruptor.transform.eulerAngles.y, 0.01f);
		Assert.False(disparo);
		Engine.Run(0.5f);
		// Half a second after the wait it is near 2.5, 5 units per second; by 3 s it rests at 5.
		Assert.Equal(2.5f, plataforma.position.x, 0.15f);
		Engine.Run(2);
		Assert.Equal(5, plataforma.position.x);
		interruptor.SendMessage("OnTriggerEnter", UnDisparo());
		Engine.Run(3);
		// The next shot sends it back to 0 and turns the switch back to 0.
		Assert.Equal((0f, 0f), (plataforma.position.x, MathF.Round(interruptor.transform.eulerAngles.y)));
		Assert.Equal(new[] { "swidth", "swidth" }, Sonidos());
	}

	[Fact]
	public void ElInterruptorVerticalSeVolteaYVuelveYElAutomaticoNoSeVoltea() {
		Escenario.Nivel(typeof(Caminar));
		SubirBajar vertical = Plataforma("y", "pingPong");
		SubirBajar automatico = Plataforma("x", "pingPong", true);
		Engine.Frame();
		Vector3 arriba = new Vector3(0, 1, 0);
		vertical.SendMessage("OnTriggerEnter", UnDisparo());
		// A vertical switch flips upside down on one shot and back on the next.
		Assert.Equal(-1, (vertical.transform.rotation * arriba).y, 0.001f);
		vertical.SendMessage("OnTriggerEnter", UnDisparo());
		Assert.Equal(1, (vertical.transform.rotation * arriba).y, 0.001f);
		automatico.SendMessage("OnTriggerEnter", UnDisparo());
		Engine.Run(2);
		// The automatic switch does not turn; 0.7 s after its second shot the platform is back
		// near 3.5.
		Assert.Equal((5f, 0f), (automatico.transform.parent.position.x, automatico.transform.eulerAngles.y));
		automatico.SendMessage("OnTriggerEnter", UnDisparo());
		Engine.Run(0.7f);
		Assert.Equal(3.5f, automatico.transform.parent.position.x, 0.15f);
	}

	[Fact]
	public void SoloUnDisparoRompeLoRompible() {
		GameObject caja = Escenario.Objeto("caja", typeof(DestruirObjeto));
		// A collider named "rey" leaves the box intact; only a shot destroys it.
		caja.SendMessage("OnTriggerEnter", Escenario.Objeto("rey", typeof(Collider)).GetComponent<Collider>());
		Engine.Frame();
		Assert.True(caja);
		caja.SendMessage("OnTriggerEnter", UnDisparo());
		Engine.Frame();
		Assert.False(caja);
	}
}
