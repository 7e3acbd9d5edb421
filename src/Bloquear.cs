/*
 * Toggles the guard. proteger sets protegido on the Caminar component of "rey", which freezes
 * walking and turning, and drives the "bloquear" animator parameter.
 */
using UnityEngine;

[System.Serializable]
public class Bloquear : MonoBehaviour {
	
	public virtual void Start() {
		// Hides the Canvas's third child when the scene starts.
		GameObject.Find("Canvas").transform.GetChild(2).gameObject.SetActive(false);
		animacion = (Animator)GameObject.Find("rey").GetComponent(typeof(Animator));
	}
	
	public virtual void proteger(bool bloqueo) {
		if (bloqueo) {
			((Caminar)GameObject.Find("rey").GetComponent(typeof(Caminar))).protegido = true;
			animacion.SetBool("bloquear", true);
		} else {
			((Caminar)GameObject.Find("rey").GetComponent(typeof(Caminar))).protegido = false;
			animacion.SetBool("bloquear", false);
		}
	}
	
	public bool protegido;
	
	private Animator animacion;
	
	private GameObject texto;
	
	public virtual void Main() {
	}
}
