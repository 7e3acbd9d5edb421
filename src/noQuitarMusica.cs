/*
 * Keeps this GameObject alive across scene loads via DontDestroyOnLoad.
 */
using UnityEngine;

public class noQuitarMusica : MonoBehaviour {
	void Awake() 
	{
		DontDestroyOnLoad(gameObject);
	}
}
