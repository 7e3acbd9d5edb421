/*
 * Loads the map loading scene when a saved "nivel" preference exists, otherwise the tutorial
 * loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AccionesInicio : MonoBehaviour {
	public virtual void iniciarJuego() {
		if (PlayerPrefs.HasKey("nivel")) {
			UnityEngine.SceneManagement.SceneManager.LoadScene("loadingMapa");
		} else {
			UnityEngine.SceneManagement.SceneManager.LoadScene("loadingTutorial");
		}
	}
	
	public virtual void Main() {
	}
}
