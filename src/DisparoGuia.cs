/*
 * Picks a random red, blue or green material color at Start, keeping its name in colorObjeto.
 */
using UnityEngine;

[System.Serializable]
public class DisparoGuia : MonoBehaviour {
	
	public int colorRandom;
	private string colorObjeto; 
	public void cambiarColor()
	{
		
		// Random.value spans 0 to 1 inclusive, so this gives 1 to 4; 0.5 gives floor(2.5)=2, blue.
		colorRandom = (int)Mathf.Floor(Random.value * 3 + 1);
		switch(colorRandom)
		{
		case 1 :
			colorObjeto ="Rojo";
			gameObject.GetComponent<Renderer>().material.color = Color.red; //cambio de color
			break;
		case 2 :
			colorObjeto = "Azul";
			gameObject.GetComponent<Renderer>().material.color = Color.blue; //cambio de color 
			break;
		case 3:
			colorObjeto ="Verde";
			gameObject.GetComponent<Renderer>().material.color = Color.green; //cambio de color
			break;
		// Catches 4, from Random.value exactly 1, as red.
		default:
			colorObjeto = "Rojo";
			gameObject.GetComponent<Renderer>().material.color = Color.red; //cambio de color
			break;
			
		}
	}
	
	public void Start()
	{
		cambiarColor();
	}
}
