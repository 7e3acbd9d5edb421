/*
 * Acts as a trigger-fired launcher. A "disparo(Clone)" entering plays the bomb sound and, while
 * encendido is true, disarms the launcher and sets its "push" and the arma's "salto" animations.
 * It then spawns clonDisparo at arma's position, plays particles and destroys the shot. After two
 * seconds it re-arms and clears both animation flags.
 */
using UnityEngine;
using System.Collections;

public class SoltarObjeto : MonoBehaviour {
	
	public GameObject arma;
	public GameObject clonDisparo;
	
	public bool encendido;
	
	
	private Animator animacion;
	
	
	// Use this for initialization
	void Start () {
		encendido=true;
		animacion = (Animator)gameObject.GetComponent (typeof(Animator));
	}
	
	
	IEnumerator OnTriggerEnter (Collider col){
		if(col.gameObject.name=="disparo(Clone)")
		{
			GameObject.Find ("Audios").GetComponent<Audios>().playBomba();
			// A shot arriving while disarmed still plays the sound but is neither consumed nor
			// answered.
			if(encendido){	
				encendido=false;
				animacion.SetBool ("push",true);
				((Animator)arma.gameObject.GetComponent (typeof(Animator))).SetBool ("salto",true);
				Instantiate(clonDisparo,new Vector3(arma.gameObject.transform.position.x,arma.gameObject.transform.position.y,arma.gameObject.transform.position.z), Quaternion.identity);
                gameObject.GetComponent<ParticleSystem>().Play();
                Destroy (col.gameObject);
				yield return new WaitForSeconds(2);
				encendido=true;
				animacion.SetBool ("push",false);
				((Animator)arma.gameObject.GetComponent (typeof(Animator))).SetBool ("salto",false);
			}
		}
	}
}
