/*
 * Caches the Animator so reiniciarAnim can clear push, the flag Disparo sets on hits.
 */
using UnityEngine;

[System.Serializable]
public class ColisionLed : MonoBehaviour {
	
	private Animator animacion;

	public void Start () { 
		animacion = (Animator) gameObject.GetComponent(typeof(Animator));
	}
	
	public void reiniciarAnim()
	{
		animacion.SetBool("push",false);
	}

}
