/*
 * Holds the game's sound clips and plays each one through the AudioSource on the same object;
 * other scripts find the object named "Audios" and call the matching play method.
 */
using UnityEngine;

[System.Serializable]
public class Audios : MonoBehaviour {
	public AudioClip disparo;
	
	public AudioClip led;
	
	public AudioClip led2;
	
	public AudioClip bomba;
	
	public AudioClip lastimar;
	
	public AudioClip escudo;
	
	public AudioClip vidas;
	
	public AudioClip swidth;

	
	public virtual void playDisparo() {
		GetComponent<AudioSource>().PlayOneShot(disparo, 1);
	}
	
	public virtual void playLed() {
		// Both clips start in the same frame and overlap, because PlayOneShot does not stop sounds
		// that are already playing.
		GetComponent<AudioSource>().PlayOneShot(led, 1);
		GetComponent<AudioSource>().PlayOneShot(led2, 1);
	}
	
	public virtual void playBomba() {
		GetComponent<AudioSource>().PlayOneShot(bomba, 1);
	}
	
	public virtual void playLastimar() {
		GetComponent<AudioSource>().PlayOneShot(lastimar, 1);
	}
	
	public virtual void playEscudo() {
		GetComponent<AudioSource>().PlayOneShot(escudo, 1);
	}
	
	public virtual void playVidas() {
		GetComponent<AudioSource>().PlayOneShot(vidas, 1);
	}
	
	public virtual void playSwitch() {
		GetComponent<AudioSource>().PlayOneShot(swidth, 1);
	}
	
	public virtual void Main() {
	}
}
