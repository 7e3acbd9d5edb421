/*
 * Destroys this object when a spawned disparo clone enters its trigger.
 */
using UnityEngine;

[System.Serializable]
public class DestruirObjeto : MonoBehaviour {
	
	public void OnTriggerEnter ( Collider col)
	{
		if(col.gameObject.name == "disparo(Clone)")
			Object.Destroy(gameObject);
		
	} 
}
