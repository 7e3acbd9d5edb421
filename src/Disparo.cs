using UnityEngine;

[System.Serializable]
public class Disparo : MonoBehaviour {
	
	public float velocidad_disparo;
	public Transform destello;
	public Transform explosion;
	
	
	public void Update()
	{
		
		transform.Translate(new Vector3(0,0, velocidad_disparo * Time.deltaTime));
		// Shots are removed once z reaches 10.
		if(transform.position.z >=10){
			Destroy (gameObject);	
		}
		
		// Past "rey" in z the shot is hidden behind other sprites and emits no particles. This
		// Find runs every frame, and it throws if "rey" is absent.
		if(transform.position.z > GameObject.Find("rey").transform.position.z )
		{
			gameObject.GetComponent<Renderer>().sortingOrder = -100;
			GetComponent<ParticleSystem>().maxParticles = 0;
		}
		
	}
	
	public void OnTriggerEnter ( Collider col)
	{
		
		if(col.gameObject.name == "arma-aerea-chuzos")
			Object.Destroy(gameObject);
		
		if(col.gameObject.name == "led" && col.gameObject.tag != "Untagged"){ //un led ya encendido esta sin tag
			((Animator)col.gameObject.GetComponent (typeof(Animator))).SetBool("push",true); //realiza animacion
			col.gameObject.GetComponent<Renderer>().material.color = Color.green; //cambio de color
			col.gameObject.GetComponent<ParticleSystem>().Play(); //emisor de particulas
			col.gameObject.tag = "Untagged"; //cambiar el tag del objeto,para que no siga interactuando con el
			var audios = (Audios)GameObject.Find("Audios").GetComponent(typeof(Audios));
			
			audios.playLed();
			// The destello check further down still runs after Destroy, because Destroy takes
			// effect at the end of the frame.
			Object.Destroy(gameObject);			
			
		}
		if(col.gameObject.tag == "bomba"){ //cuando se le dispare a la bomba realizar una explosion
			Instantiate(explosion,new Vector3(col.transform.position.x,col.transform.position.y,col.transform.position.z), Quaternion.identity);
			var audios = (Audios)GameObject.Find("Audios").GetComponent(typeof(Audios));
			
			audios.playBomba();
			Object.Destroy(gameObject);			
		}
		
		if(col.gameObject.name == "led" || col.gameObject.name == "rey" || col.gameObject.name == "base-flecha" )
			Instantiate(destello,new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y,col.gameObject.transform.position.z), Quaternion.identity);
		
		
	}
}
