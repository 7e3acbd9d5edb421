/*
 * Start runs as a coroutine, hiding this object seven seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DesactivarSugerencias : MonoBehaviour {

	public IEnumerator Start () {
		yield return new WaitForSeconds(7);
		gameObject.SetActive(false);			
	}

}
