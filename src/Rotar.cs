/*
 * Starts a single iTween rotation on Start, using the inspector's axis key, target value, speed,
 * delay, loop type and easing.
 */
using UnityEngine;

public class Rotar : MonoBehaviour {
	
	public string direccion;
	public float valorDireccion;
	public float velocidad;
	public float tiempoEspera;
	public string easetype;
	public string loopType;
	
	// Use this for initialization
	void Start () {
		iTween.RotateTo(gameObject, iTween.Hash(direccion, valorDireccion, "speed", velocidad, "delay", tiempoEspera, "looptype", loopType, 
		                                     "easetype", easetype));
	}
}
