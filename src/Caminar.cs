/*
 * The player controller for "rey". A press faces it toward the pointer and pauses firing, OnGUI
 * sets the walking speed from the click count, and a release stops walking and arms firing. A
 * coroutine that restarts itself fires while disparando is true. On ice, a slide force set on the
 * press decays after release. protegido freezes movement while guarding.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Caminar : MonoBehaviour {
	public Caminar() {
		smooth = 5;
		posicionDisparo = -18;
	}
	
	public virtual void Start() {
		cont = 60;
		deslizar = 0;
		animacion = (Animator)gameObject.GetComponent(typeof(Animator));
		StartCoroutine(this.crearInstanciasDisparo());
		disparando = false;
		protegido = false;
	}
	
	/// <summary>
	/// Each run waits, fires if disparando is set, and then starts a new run, so the loop lasts as
	/// long as the component does. The shot spawns at the player's x and y, at z posicionDisparo
	/// (-18).
	/// </summary>
	public virtual IEnumerator crearInstanciasDisparo() {
		yield return new WaitForSeconds(tiempoParaDisparar);
		if (disparando) {
			((Audios)GameObject.Find("Audios").GetComponent(typeof(Audios))).playDisparo();
			Instantiate(disparo, new Vector3(this.transform.position.x, this.transform.position.y, posicionDisparo), Quaternion.identity);
		}
		volveraDisparar();
	}
	
	public virtual void volveraDisparar() {
		StartCoroutine(this.crearInstanciasDisparo());
	}
	
	/// <summary>
	/// Trace from cont 60: the field of view steps 59 down to 50, then cont 49 hands off to
	/// zoomOut. zoomOut climbs back to 60 and stops when cont reaches 61, leaving the view at 60.
	/// </summary>
	public virtual IEnumerator zoomIn() {
		cont--;
		yield return new WaitForSeconds(0.003f);
		if (cont >= 50) {
			Camera.main.fieldOfView = cont;
			volverZoom();
		} else {
			StartCoroutine(this.zoomOut());
		}
	}
	
	public virtual IEnumerator zoomOut() {
		cont++;
		yield return new WaitForSeconds(0.003f);
		if (cont <= 60) {
			Camera.main.fieldOfView = cont;
			volverZoomOut();
		}
	}
	
	public virtual void volverZoom() {
		StartCoroutine(this.zoomIn());
	}
	
	public virtual void volverZoomOut() {
		StartCoroutine(this.zoomOut());
	}
	
	public virtual void OnCollisionStay(Collision col) {
		if (col.gameObject.tag == "piso_hielo") {
			// While the player touches ice, the constant force's x stays at deslizar, which decays
			// after release, so the player drifts.
			Vector3 fuerza = gameObject.GetComponent<Rigidbody>().GetComponent<ConstantForce>().relativeForce;
			fuerza.x = deslizar;
			gameObject.GetComponent<Rigidbody>().GetComponent<ConstantForce>().relativeForce = fuerza;
		}
	}
	
	public virtual void OnCollisionExit(Collision col) {
		if (col.gameObject.tag == "piso_hielo") {
			Vector3 fuerza = gameObject.GetComponent<Rigidbody>().GetComponent<ConstantForce>().relativeForce;
			fuerza.x = 0;
			gameObject.GetComponent<Rigidbody>().GetComponent<ConstantForce>().relativeForce = fuerza;
		}
	}
	
	public virtual void Update() {
		if (Input.GetMouseButtonUp(0)) {
			velocidad = 0;
			if (deslizable) {
				if (desliz != null) StopCoroutine(desliz);
				desliz = StartCoroutine(this.agregarDesliz());
			}
			btnPresionado = -99999;
			animacion.SetInteger("caminar", 1);
		}
		if (!protegido) {
			float mousePosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 0, 10.0f)).x;
			// Translate works in local space, so after the yaw flip below, the same positive
			// velocidad walks toward the pointer.
			transform.Translate(new Vector3(velocidad * Time.deltaTime, 0, 0));
			
			if (Input.GetMouseButtonDown(0)) {
				disparando = false;
				animacion.SetInteger("caminar", 0);
				btnPresionado = Input.mousePosition.y;
				Quaternion rotacion = transform.rotation;
				Vector3 angulos = rotacion.eulerAngles;
				if (transform.position.x < mousePosition) {
					angulos.y = 0;
				} else {
					angulos.y = 180;
				}
				rotacion.eulerAngles = angulos;
				transform.rotation = rotacion;
			}
		}
	}
	
	public Transform target;
	
	public float smooth;
	
	public float tiempoParaDisparar;
	
	public Transform disparo;
	
	public bool disparando;
	
	public bool protegido;
	
	public bool deslizable;
	
	private string direccion;
	
	private float posicionDisparo;
	
	private bool interruptorCaminar;
	
	private Animator animacion;
	
	private float btnPresionado;
	
	private int cont;
	
	private float velocidad;
	
	private float deslizar;
	
	private Coroutine desliz; // the running slide countdown; a new release restarts it, so two never run at once
	
	public virtual void OnGUI() {
		Event e = Event.current;
		// A single click walks at 4.5 with slide 17; a double click runs at 8.5 with slide 23.
		if (e.isMouse && e.type == EventType.MouseDown && e.clickCount > 0) {
			if (e.clickCount <= 1) {
				velocidad = 4.5f;
				if (deslizable) deslizar = 17;
			} else if (e.clickCount > 1) {
				velocidad = 8.5f;
				if (deslizable) deslizar = 23;
			}
		}
		if (e.isMouse && e.type == EventType.MouseUp) {
			disparando = true;
		}
	}
	
	/// <summary>
	/// Each 0.3 s step lowers deslizar by one until it reaches 0. Starting from 17, that takes 17
	/// steps, about 5.1 s.
	/// </summary>
	public virtual IEnumerator agregarDesliz() {
		if (deslizar > 0) {
			yield return new WaitForSeconds(0.3f);
			reduceDeslizar();
		}
	}
	
	public virtual void reduceDeslizar() {
		deslizar -= 1;
		desliz = StartCoroutine(this.agregarDesliz());
	}
	
	public virtual void Main() {
	}
}
