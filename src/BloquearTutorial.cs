/*
 * The tutorial's guard toggle. proteger sets protegido on the CaminarTutorial component of "rey"
 * and the "bloquear" parameter. Start must run first to cache the Animator.
 */
using UnityEngine;

[System.Serializable]
public class BloquearTutorial : MonoBehaviour {
	
	public virtual void Start() {
		animacion = (Animator)GameObject.Find("rey").GetComponent(typeof(Animator));
	}
	
	public virtual void proteger(bool bloqueo) {
		if (bloqueo) {
			((CaminarTutorial)GameObject.Find("rey").GetComponent(typeof(CaminarTutorial))).protegido = true;
			animacion.SetBool("bloquear", true);
		} else {
			((CaminarTutorial)GameObject.Find("rey").GetComponent(typeof(CaminarTutorial))).protegido = false;
			animacion.SetBool("bloquear", false);
		}
	}
	
	public bool protegido;
	
	private Animator animacion;
	
	private GameObject texto;
	
	public virtual void Main() {
	}
}
