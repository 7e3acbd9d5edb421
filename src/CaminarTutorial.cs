using UnityEngine;
using System.Collections;

[System.Serializable]
public class CaminarTutorial : MonoBehaviour {
	
	public Transform target;
	public float smooth = 5;
	public bool protegido; //variable que permitira a guillermo protegerse
	public bool deslizable = false; //sirve para no permitir que guillermo se resbale cuando activemos el piso de hielo del 3 nivel
	
	private string direccion; // dice que direction tiene el objeto
	private float posicionDisparo = -18;
	private bool interruptorCaminar;
	private Animator animacion;
	private float btnPresionado;
	private int cont;
	private float velocidad; //determina la velocidad que estara el personaje, sea cuando camine o cuando corra
	/// <summary>
	/// Read by OnCollisionStay as the x of the relative force while touching "piso_hielo"; it stays
	/// 0 unless deslizable is set.
	/// </summary>
	private float deslizar = 0; //sumamos esta variable a la posicion en x de el personajes cuando guillermo toque el piso de hielo, para que asi se deslize
	private Coroutine desliz; //la cuenta atras de deslizar en curso; soltar otra vez la reinicia, para que nunca corran dos a la vez
	
	
	void Start()
	{
		cont = 60;
		deslizar = 0;
		animacion = (Animator) gameObject.GetComponent (typeof(Animator)); 
		protegido = false;
		
	}
	
	/// <summary>
	/// Lowers the field of view one step every .003 s down to 50, then hands off to zoomOut, which
	/// climbs back to 60 and stops. A second start while one runs would double the steps.
	/// </summary>
	IEnumerator zoomIn()
	{
		cont--;
		yield return new WaitForSeconds(.003f);
		if(cont >= 50)
		{
			Camera.main.fieldOfView = cont ;
			volverZoom();

		}else{
			StartCoroutine(zoomOut());
		}
		
	}
	
	IEnumerator zoomOut()
	{
		cont++;
		yield return new WaitForSeconds(.003f);
		if(cont <= 60)
		{
			Camera.main.fieldOfView = cont ;
			volverZoomOut();
		}
		
	}
	
	void volverZoom()
	{
		StartCoroutine(zoomIn());
		
	}
	void volverZoomOut()
	{

		StartCoroutine(zoomOut());
	}

	/// <summary>
	/// Runs every physics step on ice and rewrites only x of the ConstantForce, keeping y and z. It
	/// needs a ConstantForce on this object or it throws.
	/// </summary>
	void OnCollisionStay(Collision col)
	{
		
		if(col.gameObject.tag == "piso_hielo") //estas lineas activaran la variable deslizar en los niveles 1-3 y 1-4
		{
			var fuerza = gameObject.GetComponent<Rigidbody>().GetComponent<ConstantForce> ().relativeForce;
			fuerza.x = deslizar; //sumamos deslizar a la posicion en x del personaje, para que cuando se pare el personaje ,este se deslice, nunca alcance su posicion final
			gameObject.GetComponent<Rigidbody>().GetComponent<ConstantForce> ().relativeForce = fuerza;
		}
	}
	/// <summary>
	/// Leaving the ice clears only x, so any slide force stops at the edge.
	/// </summary>
	void OnCollisionExit(Collision col)// esta linea paralizara por completo el deslice, parando asi al personaje por completo
	{
		
		if(col.gameObject.tag == "piso_hielo")//esta linea verifica que tag tiene el objeto con el que interactuas
		{
			var fuerza = gameObject.GetComponent<Rigidbody>().GetComponent<ConstantForce> ().relativeForce;
			fuerza.x = 0;//paraliza el deslizar hacia adelante del personaje
			gameObject.GetComponent<Rigidbody>().GetComponent<ConstantForce> ().relativeForce = fuerza;
		}
	}


	
	void Update()
	{
		
		
		
		
		
		if(Input.GetMouseButtonUp(0))
		{
			velocidad = 0;
			if(deslizable)
			{
				if(desliz != null)
					StopCoroutine(desliz);
				desliz = StartCoroutine(agregarDesliz());
			}
			// Far outside any screen y, so a released button never matches a real mouse height.
			btnPresionado =-99999.0f;
			animacion.SetInteger("caminar",1);//para cerrar la animacion cuando dejo de presionar el boton
			
			
		}
		
		
		
		if(!protegido)
		{
			var puntoRef = Camera.main.ScreenToWorldPoint( new Vector3(Input.mousePosition.x,0,10));
			
			
			transform.Translate( new Vector3(velocidad *Time.deltaTime,0,0));
			
			if(Input.GetMouseButtonDown(0))
			{
				
				animacion.SetInteger("caminar",0); //cuanto tengo presionado el mouse caminare
				btnPresionado = Input.mousePosition.y; //damos valor a la posicion en y cuando el mouse esta presionado
				// The character turns to face the click. Yaw 0 if the click lies to its right in
				// world x, else 180.
				if(!(transform.position.x >= puntoRef.x))
				{
					var rotacion = transform.rotation;
					var angulos = rotacion.eulerAngles;
					angulos.y = 0;
					rotacion.eulerAngles = angulos;
					
					transform.rotation = rotacion;
				}else{
					var rotacion = transform.rotation;
					var angulos = rotacion.eulerAngles;
					angulos.y = 180;
					rotacion.eulerAngles = angulos;
					
					transform.rotation = rotacion;
				}	
			}
			
			
			
			
			
			
			
			
		}
	}
	
	void OnGUI()
	{
		
		Event e = Event.current;
		if(e.isMouse && e.type == EventType.MouseDown){
			
			// clickCount is a whole number, so this means exactly one click (walk) and the branch
			// below means two or more (run).
			if(e.clickCount > 0.1f && e.clickCount <= 1){
				
				velocidad = 4.5f;
				if(deslizable)
					deslizar = 17; //asignar valor para evitar que guillermo resbale(aqui es cuando esta caminando)
				
				
			}else if(e.clickCount  > 1.1f){
				
				velocidad = 8.5f;
				if(deslizable)
					deslizar = 23; //asignar valor para evitar que guillermo resbale(aqui es cuando esta corriendo)
				
				
			}
			
			
		}
	}
	/// <summary>
	/// Each call waits .3 s and lowers deslizar by one until it reaches 0. From 17 that takes about
	/// 5.1 s, from 23 about 6.9 s.
	/// </summary>
	IEnumerator agregarDesliz()
	{
		if(deslizar > 0)  //condicion para reducir el deslizar indefinidamente
		{
			yield return new WaitForSeconds(.3f);
			reduceDeslizar();
		}
		
	}
	
	void reduceDeslizar()
	{
		deslizar--;
		desliz = StartCoroutine(agregarDesliz());
	}
	
}
