/*
 * Implements a switch that, when hit by "disparo(Clone)", plays a sound and moves its parent
 * platform with iTween along direccion to valorDireccion. In manual mode each hit flips estado and
 * turns the switch graphic. Vertical switches get x set to 180; other switches alternate y between
 * 180 and 0. With auto set, the loop type is forced to "loop" and the graphic is left alone.
 */
using UnityEngine;

public class SubirBajar : MonoBehaviour {
	public string direccion;
	public float valorDireccion;
	public float velocidad;
	public float tiempoEspera;
	public string easetype;
	public string loopType;
	public bool auto;
	
	/// <summary>
	/// Starts true from the constructor and flips on every hit when auto is false.
	/// </summary>
	private bool estado;
	
	private float posX;
	private float posY;
	
	private float posPlataformaX;
	private float posPlataformaY;
	
	public SubirBajar(){
		estado = true;
	}
	
	// Use this for initialization
	void Start () {
		
		// Requires a parent object, since the switch moves its parent rather than itself.
		posPlataformaX = transform.parent.gameObject.transform.position.x;
		posPlataformaY = transform.parent.gameObject.transform.position.y;
		
		// Overrides whatever loopType the inspector set.
		if(auto)
			loopType="loop";
	}
	
	void OnTriggerEnter (Collider col){
		if(col.gameObject.name=="disparo(Clone)")
		{
            GameObject.Find("Audios").GetComponent<Audios>().playSwitch();
            
            if (!auto)
            {
                if (estado)
                {
                    
                    estado = false;
                    
                    if (direccion == "y")
                    {
		                // For vertical moves the x angle is set to 180 in both states: read back
		                // from the rotation an x of 180 comes as (0, 180, 180), so the next 180
		                // turns the graphic back.
		                Quaternion tempRotation = transform.rotation;
		                Vector3 tempEulerAngles = tempRotation.eulerAngles;
		                tempEulerAngles.x = 180;
		                tempRotation.eulerAngles = tempEulerAngles;
		                transform.rotation = tempRotation;
		            }else{
		                Quaternion tempRotation = transform.rotation;
		                Vector3 tempEulerAngles = tempRotation.eulerAngles;
		                // First hit on a horizontal switch turns it to y 180; the next hit returns
		                // it to 0.
		                tempEulerAngles.y = 180;
		                tempRotation.eulerAngles = tempEulerAngles;
		                transform.rotation = tempRotation;
		            }
                }
                else
                {
                    estado = true;
                    if (direccion == "y")
                    {
		                Quaternion tempRotation = transform.rotation;
		                Vector3 tempEulerAngles = tempRotation.eulerAngles;
		                tempEulerAngles.x = 180;
		                tempRotation.eulerAngles = tempEulerAngles;
		                transform.rotation = tempRotation;
		            }else{
		                Quaternion tempRotation = transform.rotation;
		                Vector3 tempEulerAngles = tempRotation.eulerAngles;
		                tempEulerAngles.y = 0;
		                tempRotation.eulerAngles = tempEulerAngles;
		                transform.rotation = tempRotation;
		            }
                }
            }
			
			// iTween calls "pausar" on the parent when the move completes.
			iTween.MoveTo(transform.parent.gameObject, iTween.Hash(direccion, valorDireccion, "speed", velocidad, "delay", tiempoEspera, "easetype", 
			                                                       easetype, "looptype", loopType, "oncomplete", "pausar"));
			// Resume restarts any paused tween on the parent, so a platform paused earlier moves
			// again.
			iTween.Resume(transform.parent.gameObject);
			Destroy (col.gameObject);
		}
	}
}
