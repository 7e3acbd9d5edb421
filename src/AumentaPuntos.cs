/*
 * A pickup that restores energy to the object named "rey" and then removes itself for good. Its
 * world x-y position forms a PlayerPrefs key. Start checks that key to delete pickups already
 * taken, and the trigger writes it. Energy rises by puntosSumar and is capped at "energiaInicial".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AumentaPuntos : MonoBehaviour {
	
	public virtual void Start() {
		if (PlayerPrefs.HasKey("vidas_" + this.gameObject.transform.position.x + "-" + this.gameObject.transform.position.y)) {
			Destroy(this.gameObject);
		}
	}
	
	public int puntosSumar;
	
	private float tempEnergia;
	
	public virtual IEnumerator OnTriggerEnter(Collider col) {
		if (col.gameObject.name == "rey") {
			StartCoroutine(((Caminar)col.gameObject.GetComponent(typeof(Caminar))).zoomIn());
			col.gameObject.GetComponent<ParticleSystem>().startColor = Color.green;
			col.gameObject.GetComponent<ParticleSystem>().Play();
			PlayerPrefs.SetInt("vidas_" + this.gameObject.transform.position.x + "-" + this.gameObject.transform.position.y, 1);
			tempEnergia = PlayerPrefs.GetFloat("energia");
			PlayerPrefs.SetFloat("energia", tempEnergia + puntosSumar);
			((Audios)GameObject.Find("Audios").GetComponent(typeof(Audios))).playVidas();
			// Cap example: energiaInicial 100 and energia 90 plus puntosSumar 20 gives 110, which
			// is set back to 100.
			if (PlayerPrefs.GetFloat("energia") >= PlayerPrefs.GetFloat("energiaInicial")) {
				PlayerPrefs.SetFloat("energia", PlayerPrefs.GetFloat("energiaInicial"));
			}
			yield return new WaitForSeconds(0.001f);
			Destroy(this.gameObject);
		}
	}
	
	public virtual void Main() {
	}
}
