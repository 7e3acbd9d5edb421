/*
 * Tags the object "Enemigo" at start and paints its material with the inspector RGB values at full
 * opacity, mirroring that color in colorObjeto.
 */
using UnityEngine;

[System.Serializable]
public class CambioColorEnemigo : MonoBehaviour {
	
	public virtual void Start() {
		colorA = 1;
		gameObject.tag = "Enemigo";
		gameObject.GetComponent<Renderer>().material.color = new Color(colorR, colorG, colorB, colorA);
		colorObjeto = new Color(colorR, colorG, colorB, colorA);
	}
	
	public Color colorObjeto;
	
	public float colorR;
	
	public float colorG;
	
	public float colorB;
	
	public float colorA;
	
	public virtual void Main() {
	}
}
