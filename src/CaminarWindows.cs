using UnityEngine;
using System.Collections;

[System.Serializable]
public class CaminarWindows : MonoBehaviour {
	
	public Transform target;
	public float smooth = 5;
	public float tiempoParaDisparar;
	public Transform disparo;
	public bool disparando;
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
	/// The force x applied on ice, set to 17 when walking or 23 when running, then counted down
	/// after the arrow is released.
	/// </summary>
	private float deslizar = 0; //sumamos esta variable a la posicion en x de el personajes cuando guillermo toque el piso de hielo, para que asi se deslize
	private Coroutine desliz; //la cuenta atras de deslizar en curso; soltar otra vez la reinicia, para que nunca corran dos a la vez

	
	void Start()
	{
		cont = 60;
		deslizar = 0;
		animacion = (Animator) gameObject.GetComponent (typeof(Animator)); 
		StartCoroutine(crearInstanciasDisparo());
		disparando = false;
		protegido = false;
		
	}
	
	/// <summary>
	/// Loops for the object's lifetime. Every tiempoParaDisparar seconds it fires only while
	/// disparando is true, which is set when an arrow is released and cleared while one is held.
	/// </summary>
	IEnumerator crearInstanciasDisparo() //clase que creara el disparo cuando el proceso se complete
	{
		yield return new WaitForSeconds(tiempoParaDisparar);
		
		if(disparando) // para que guillermo solo dispare cuando este parado
		{
			var audios = (Audios)GameObject.Find("Audios").GetComponent(typeof(Audios));
			
			audios.playDisparo();
			// The shot spawns at posicionDisparo (-18) on z, not at the character's own z.
			Instantiate(disparo,new Vector3(transform.position.x,transform.position.y,posicionDisparo), Quaternion.identity);//creacion de disparos
			
		}
		
		volveraDisparar();
	}
	
	void volveraDisparar()
	{
		StartCoroutine(crearInstanciasDisparo());
	}
	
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

	void OnCollisionStay(Collision col)
	{
		
		if(col.gameObject.tag == "piso_hielo") //estas lineas activaran la variable deslizar en los niveles 1-3 y 1-4
		{
			var fuerza = gameObject.GetComponent<Rigidbody>().GetComponent<ConstantForce> ().relativeForce;
			fuerza.x = deslizar; //sumamos deslizar a la posicion en x del personaje, para que cuando se pare el personaje ,este se deslice, nunca alcance su posicion final
			gameObject.GetComponent<Rigidbody>().GetComponent<ConstantForce> ().relativeForce = fuerza;
		}
	}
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
		// Space takes priority over movement: while protegido is true the whole movement block
		// below is skipped, including speed.
		if(Input.GetKey(KeyCode.Space)) 
		{
			protegido = true;
			((Animator)gameObject.GetComponent (typeof(Animator))).SetBool("bloquear",true); //si mantengo presionado la barra espaciadora realiza la animacion de protegerse
		}
		
		if(Input.GetKeyUp(KeyCode.Space))//cunado suelto la barra espaciadora termino ese estado y vuelve a caminar,correr,etc
		{
			protegido = false;
			((Animator)gameObject.GetComponent (typeof(Animator))).SetBool("bloquear",false);
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			btnPresionado =-99999.0f;
			velocidad = 0;
			animacion.SetInteger("caminar",1);//para cerrar la animacion cuando dejo de presionar el boton
		}		
		
		
		
		if(!protegido)
		{
			var puntoRef = Camera.main.ScreenToWorldPoint( new Vector3(Input.mousePosition.x,0,10));
			
			
			// Moves along local x. Because of the 0/180 yaw this goes right or left with the same
			// positive speed.
			transform.Translate( new Vector3(velocidad *Time.deltaTime,0,0));
			
			if(Input.GetKey(KeyCode.RightArrow))
			{
				disparando = false;
				animacion.SetInteger("caminar",0); //cuando tengo presionada la flecha caminare
				btnPresionado = Input.mousePosition.y; //damos valor a la posicion en y del mouse
				var rotacion = transform.rotation;
				var angulos = rotacion.eulerAngles;
				angulos.y = 0;
				rotacion.eulerAngles = angulos;
				transform.rotation = rotacion;
				
				
			}
			if(Input.GetKey(KeyCode.LeftArrow)) 
			{
				disparando = false;
				animacion.SetInteger("caminar",0); //cuando tengo presionada la flecha caminare
				btnPresionado = Input.mousePosition.y; //damos valor a la posicion en y del mouse
				var rotacion = transform.rotation;
				var angulos = rotacion.eulerAngles;
				angulos.y = 180;
				rotacion.eulerAngles = angulos;
				transform.rotation = rotacion;
				
				
				
			}	
			
			// Releasing an arrow stops the character. On ice it restarts the one slide countdown and
			// re-enables shooting.
			if(Input.GetKeyUp(KeyCode.RightArrow))
			{
				velocidad = 0;
				if(deslizable)
				{
					if(desliz != null)
						StopCoroutine(desliz);
					desliz = StartCoroutine(agregarDesliz());
				}
				disparando = true;			
				animacion.SetInteger("caminar",1);
				var rotacion = transform.rotation;
				var angulos = rotacion.eulerAngles;
				angulos.y = 0;
				rotacion.eulerAngles = angulos;
				transform.rotation = rotacion;
				
			}
			if(Input.GetKeyUp(KeyCode.LeftArrow)) 
			{
				velocidad = 0;
				if(deslizable)
				{
					if(desliz != null)
						StopCoroutine(desliz);
					desliz = StartCoroutine(agregarDesliz());
				}
				disparando = true;			
				animacion.SetInteger("caminar",1);
				var rotacion = transform.rotation;
				var angulos = rotacion.eulerAngles;
				angulos.y = 180;
				rotacion.eulerAngles = angulos;
				transform.rotation = rotacion;
				
			}
		
			
		}

	}
	
	/// <summary>
	/// Speed is set here every GUI event while an arrow is held: 5 walking, 9 with Up also held. Up
	/// alone does nothing.
	/// </summary>
	void OnGUI()
	{
		if(Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow))
		{
			
			velocidad = 5;
			if(deslizable)
				deslizar = 17; //asignar valor para evitar que guillermo resbale(aqui es cuando esta caminando)
			
			if(Input.GetKey(KeyCode.UpArrow))
			{
				
				velocidad = 9;
				if(deslizable)
					deslizar = 23; //asignar valor para evitar que guillermo resbale(aqui es cuando esta corriendo)
			}
			
			
		}
	
	}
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
