/*
 * Starts an endless iTween ping-pong between the object's current color and color. Each leg lasts
 * tiempo seconds after a tiempoEspera delay.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CambiarColor : MonoBehaviour {
	public CambiarColor() {
		color = new Color(0.2f, 0.3f, 0.4f, 1);
	}
	
	public virtual void Start() {
		iTween.ColorTo(gameObject, iTween.Hash("color", color, "time", tiempo, "delay", tiempoEspera, "looptype", iTween.LoopType.pingPong));
	}
	
	public float tiempo;
	
	public float tiempoEspera;
	
	public Color color;
	
	public virtual void Main() {
	}
}
