/*
 * A pickup that adds vidasSumar to the saved "vidas" count when "rey" touches it. It plays a
 * sound, zooms the camera and flashes the player's particles orange. Its x-y position is stored as
 * a PlayerPrefs key, so Start removes it on later loads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AumentarVidas : MonoBehaviour {
	
	public virtual void Start() {
		if (PlayerPrefs.HasKey("vidas_" + this.gameObject.transform.position.x + "-" + this.gameObject.transform.position.y)) {
			Destroy(this.gameObject);
		}
	}
	
	public int vidasSumar;
	
	private float tempVidas;
	
	public virtual IEnumerator OnTriggerEnter(Collider col) {
		if (col.gameObject.name == "rey") {
			((Audios)GameObject.Find("Audios").GetComponent(typeof(Audios))).playVidas();
			StartCoroutine(((Caminar)col.gameObject.GetComponent(typeof(Caminar))).zoomIn());
			col.gameObject.GetComponent<ParticleSystem>().startColor = new Color(1.0f, 0.7f, 0.1f, 0.8f);
			col.gameObject.GetComponent<ParticleSystem>().Play();
			PlayerPrefs.SetInt("vidas_" + this.gameObject.transform.position.x + "-" + this.gameObject.transform.position.y, 1);
			tempVidas = PlayerPrefs.GetInt("vidas");
			PlayerPrefs.SetInt("vidas", (int)(tempVidas + vidasSumar));
			yield return new WaitForSeconds(0.001f);
			Destroy(this.gameObject);
		}
	}
	
	public virtual void Main() {
	}
}
