using UnityEngine;

/// <summary>
/// Goes on the platform that a SubirBajar switch moves: its tween calls pausar at the end of each
/// run, and the switch's next shot resumes it.
/// </summary>
public class Plataforma : MonoBehaviour {
	
	void pausar () {
		iTween.Pause (gameObject);
	}
}
