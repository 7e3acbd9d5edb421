/*
 * Moves along local z each frame and self-destroys at world z -10 or below.
 */
using UnityEngine;

[System.Serializable]
public class Disparo2 : MonoBehaviour {
	
	public float velocidad_disparo;
	
	public void Update()
	{
		
		transform.Translate(new Vector3(0,0, velocidad_disparo * Time.deltaTime));
		
		
		if(transform.position.z <= -10 ){
			Destroy (gameObject);	
		}
		
		
	}
	
	
}
