using UnityEngine;

[System.Serializable]
public class CamaraFade : MonoBehaviour {
	public CamaraFade() {
		speed = 0.1f;
	}
	
	public virtual void Start() {
		velocidad = 0.1f;
		iTween.CameraFadeAdd();
		// Starts fully covered and fades to clear over half a second.
		iTween.CameraFadeFrom(iTween.Hash("amount", 1, "time", 0.5f, "oncompletetarget", gameObject));
	}
	
	private float velocidad;
	
	public float speed;
	
	public virtual void Update() {
		if (Input.touchCount > 0) {
			// Obtenemos el deltaPosition del primer dedo que pone el usuario en la pantalla
			// pero lo ponemos como la posición opuesta, es decir en vez de mova de la derecha a izquierda
			// lo haremos de izquierda a derecha
			// En Input.touches[0], el 0 indica el primer dedo que pone el usuario, si pone dos sera
			// Input.touches[0] y Input.touches[1]
			// En Input.touches[0].phase nos indica si el dedo está quieto o se está moviendo
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				Vector2 deltaPosition = Input.GetTouch(0).deltaPosition;
				Vector3 posicionCamara = Camera.main.transform.position;
				// Only one bound is corrected per frame, and the camera is pushed just inside it
				// by 0.1 without applying this frame's drag.
				if (Camera.main.transform.position.x <= -15) {
					posicionCamara.x = -14.9f;
					Camera.main.transform.position = posicionCamara;
				} else if (Camera.main.transform.position.x >= 17) {
					posicionCamara.x = 16.9f;
					Camera.main.transform.position = posicionCamara;
				} else if (Camera.main.transform.position.y <= -10) {
					posicionCamara.y = -9.9f;
					Camera.main.transform.position = posicionCamara;
				} else if (Camera.main.transform.position.y >= 15) {
					posicionCamara.y = 14.9f;
					Camera.main.transform.position = posicionCamara;
				} else {
					// Moves against the finger, so dragging right pans the view left; e.g. a 10
					// pixel drag at speed 0.1 moves one unit.
					Camera.main.transform.Translate(-deltaPosition.x * speed, -deltaPosition.y * speed, 0);
				}
			}
		}
	}
	
	public virtual void Main() {
	}
}
