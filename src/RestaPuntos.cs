/*
 * Tracks the player's energy and lives in PlayerPrefs under "energia", "vidas" and
 * "energiaInicial". Contact with "Enemigo" objects, projectile hits while unshielded, and falling
 * to y -15 or below each start restarPuntos. That coroutine subtracts the damage and plays hit
 * feedback. At zero energy it spends a life, then either loads "game-over", reloads the scene
 * after a fall, or gives three seconds of immunity. Child 0's renderer is a black overlay, shown
 * while touching something more than one unit below.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RestaPuntos : MonoBehaviour {					
	public float restaPuntosEnemigo;
	public float restaPuntosDisparo;
	
	private Animator animacion;
    private Color colores;

    private float tempEnergia;
	
	private float xPosRey;
	private float yPosRey;
	
	/// <summary>
	/// While true, restarPuntos changes nothing, so repeated contacts during the post-hit window
	/// deal no damage.
	/// </summary>
	private bool inmune;
	
	// Use this for initialization
	void Start () {
		inmune=false;
        animacion = (Animator)gameObject.GetComponent (typeof(Animator));
		// The overlay starts at alpha 0, fully invisible, until OnCollisionStay raises it.
		gameObject.transform.GetChild (0).gameObject.GetComponent<Renderer> ().material.color = new Color (0, 0, 0, 0);
		
		xPosRey=transform.position.x;
		yPosRey=transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		// Update runs every frame, so while the player is at or below -15 a new 10000-point
		// deduction starts each frame. With 100 energy, 100-10000 = -9900, which costs a life.
		if(!(gameObject.transform.position.y>-15)){ //Si te caiste restas puntos de energía
			StartCoroutine(restarPuntos(10000));
        }
	}
	
	
	/// <summary>
	/// OnTriggerStay fires every physics step during overlap, so enemy damage repeats for as long
	/// as contact lasts.
	/// </summary>
	void OnTriggerStay(Collider col) {
        if (col.gameObject.tag=="Enemigo")
		{
			StartCoroutine(restarPuntos(restaPuntosEnemigo));
		}
		if(col.gameObject.name=="disparo(Clone)")
		{
            // The shot is destroyed in both branches; it only costs energy when the Caminar
            // protegido flag is false.
            if (!gameObject.GetComponent<Caminar>().protegido)
            {
                StartCoroutine(restarPuntos(restaPuntosDisparo));
                Destroy(col.gameObject);
                gameObject.GetComponent<Caminar>().protegido = false;
            }
            else
            {
                GameObject.Find("Audios").GetComponent<Audios>().playEscudo();
                Destroy(col.gameObject);
            }			
		}
	}
	
	void OnCollisionStay(Collision col) {
		if(col.gameObject.tag=="Enemigo")
		{
			StartCoroutine(restarPuntos(restaPuntosEnemigo));
		}
		// Example: player at y 5 and other object at y 3.5; 3.5 < 4, so the overlay shows at alpha
		// 0.7.
		if(col.gameObject.transform.position.y<(gameObject.transform.position.y-1))
		{
			gameObject.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.color = new Color(0,0,0,0.7F);
        }
	}
	
	void OnCollisionExit(Collision col) {
		// Any collision ending clears the overlay, even if another contact is still below.
		gameObject.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.color = new Color(0,0,0,0);
	}
	
	public void retornarEstadoAnim(){
        animacion.SetBool("golpe", false);
    }
	
	public IEnumerator restarPuntos(float cantidad){
		if(!inmune){
			// Example: energia 30 and cantidad 10 give 20.
			tempEnergia = PlayerPrefs.GetFloat ("energia")-cantidad;
			PlayerPrefs.SetFloat ("energia", tempEnergia);
            animacion.SetBool("golpe", true);
            gameObject.GetComponent<ParticleSystem>().startColor = Color.red;
            gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("Audios").GetComponent<Audios>().playLastimar();
            if (PlayerPrefs.GetFloat ("energia") <=0){
					int vidas = PlayerPrefs.GetInt ("vidas");
					vidas--;
					PlayerPrefs.SetInt("vidas", vidas);				
				// The test is below zero, so play continues at zero lives. Going from 1 to 0
				// continues; going from 0 to -1 loads game-over.
				if(PlayerPrefs.GetInt ("vidas") < 0){  //Se acabó el juego
					Application.LoadLevel("game-over");
				}
				else{	//si es que sigues teniendo vidas
					PlayerPrefs.SetFloat ("energia", PlayerPrefs.GetFloat ("energiaInicial"));
					// Uses the same fall test as Update: a fallen player restarts the scene
					// instead of getting immunity.
					if(!(gameObject.transform.position.y>-15))
						Application.LoadLevel(Application.loadedLevelName);
					else{
						inmune=true;
						gameObject.GetComponent<Renderer>().material.color = new Color(1,1,1,0.5f);
						GameObject.Find("Canvas").transform.GetChild(2).gameObject.SetActive(true);
						// Refreshes the lives counter as "X " followed by the remaining count.
						GameObject.Find("vidas_x").GetComponent<Text>().text="X "+PlayerPrefs.GetInt ("vidas");
						yield return new WaitForSeconds(3);
						inmune=false;
						gameObject.GetComponent<Renderer>().material.color = new Color(1,1,1,1);
						GameObject.Find("Canvas").transform.GetChild(2).gameObject.SetActive(false);
					}
				}	
				
				
			}
		}
	}
}
