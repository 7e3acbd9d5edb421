/*
 * Runs a stepped touch tutorial, tracked by paso. Start shows only the right-hand hint (hand,
 * area, text). Each later step hides the previous hint group and shows the next, restarting its
 * animator state. Step 1 needs a release to the right of "rey" and step 2 one to the left. Step 3
 * needs a double-click, and step 4 waits for CaminarTutorial.protegido on "rey". It then shows
 * "You're Ready!" and loads "objetivos" after 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {

	/// <summary>
	/// Runs from 1 to 5. At 5 no branch matches, so OnGUI stops acting.
	/// </summary>
	public int paso;
	// Use this for initialization
	void Start () {
		// All hint objects are looked up by name; if one is absent, Find returns null and the
		// GetComponent call throws.
		paso = 1;
		Image manoDrch = GameObject.Find ("mano_drch").GetComponent<Image> ();
		manoDrch.enabled = true;
		Image areaDrch = GameObject.Find ("area_drch").GetComponent<Image> ();
		areaDrch.enabled = true;
		Text textoDrch = GameObject.Find ("texto_drch").GetComponent<Text> ();
		textoDrch.enabled = true;

		Image manoIzq = GameObject.Find ("mano_izq").GetComponent<Image> ();
		manoIzq.enabled = false;
		Image areaIzq = GameObject.Find ("area_izq").GetComponent<Image> ();
		areaIzq.enabled = false;
		Text textoIzq = GameObject.Find ("texto_izq").GetComponent<Text> ();
		textoIzq.enabled = false;

		Image manoRunDrch = GameObject.Find ("mano_run_drch").GetComponent<Image> ();
		manoRunDrch.enabled = false;
		Image areaRunDrch = GameObject.Find ("area_run_drch").GetComponent<Image> ();
		areaRunDrch.enabled = false;
		Text textoRunDrch = GameObject.Find ("texto_run_drch").GetComponent<Text> ();
		textoRunDrch.enabled = false;

		Image manoDragDown = GameObject.Find ("mano_drag_down").GetComponent<Image> ();
		manoDragDown.enabled = false;
		Image areaDragDown = GameObject.Find ("area_drag_down").GetComponent<Image> ();
		areaDragDown.enabled = false;
		Text textoDragDown = GameObject.Find ("texto_drag_down").GetComponent<Text> ();
		textoDragDown.enabled = false;
	}

	void OnGUI(){
		// Only the mouse x matters. z 10 is the depth from the camera used by ScreenToWorldPoint,
		// giving a world x to compare with "rey".
		Vector3 screenPosition = new Vector3(Input.mousePosition.x, 0f, 10); // Or some other z based on the distance to your screen
		float xPosition = Camera.main.ScreenToWorldPoint(screenPosition).x;

		if (Input.GetMouseButtonUp (0)) {
			if (paso == 1) {
				// Example: with rey at x 0, a release mapping to world x 2.5 is to the right and
				// advances the step.
				if (xPosition > GameObject.Find ("rey").transform.position.x) {
					Image manoDrch = GameObject.Find ("mano_drch").GetComponent<Image> ();
					manoDrch.enabled = false;
					Image areaDrch = GameObject.Find ("area_drch").GetComponent<Image> ();
					areaDrch.enabled = false;
					Text textoDrch = GameObject.Find ("texto_drch").GetComponent<Text> ();
					textoDrch.enabled = false;

					Image manoIzq = GameObject.Find ("mano_izq").GetComponent<Image> ();
					manoIzq.enabled = true;
					Image areaIzq = GameObject.Find ("area_izq").GetComponent<Image> ();
					areaIzq.enabled = true;
					// Layer -1 with normalized time 0 restarts the state from its beginning each
					// time the hint appears.
					GameObject.Find ("area_izq").GetComponent<Animator> ().Play ("cursor-area-paso1", -1, 0);
					Text textoIzq = GameObject.Find ("texto_izq").GetComponent<Text> ();
					textoIzq.enabled = true;
					// The else-if chain lets a single release advance at most one of steps 1 and
					// 2.
					paso++;
				}
			} else if (paso == 2) {
				if (xPosition < GameObject.Find ("rey").transform.position.x) {
					Image manoIzq = GameObject.Find ("mano_izq").GetComponent<Image> ();
					manoIzq.enabled = false;
					Image areaIzq = GameObject.Find ("area_izq").GetComponent<Image> ();
					areaIzq.enabled = false;
					Text textoIzq = GameObject.Find ("texto_izq").GetComponent<Text> ();
					textoIzq.enabled = false;

					Text how = GameObject.Find("how").GetComponent<Text>();
					how.text= "How to Run";
					
					Image manoRunDrch = GameObject.Find ("mano_run_drch").GetComponent<Image> ();
					manoRunDrch.enabled = true;
					Image areaRunDrch = GameObject.Find ("area_run_drch").GetComponent<Image> ();
					areaRunDrch.enabled = true;
					GameObject.Find ("area_run_drch").GetComponent<Animator> ().Play ("cursor-area-paso2", -1, 0);
					Text textoRunDrch = GameObject.Find ("texto_run_drch").GetComponent<Text> ();
					textoRunDrch.enabled = true;
					paso++;
				}
			} 
		}

		// Kept as a separate if, so it is checked in the same call that advanced paso to 3. It
		// needs a MouseDown event with clickCount above 1, a double-click.
		if(paso==3){
			Event e = Event.current;
			if (e.isMouse && e.type==EventType.MouseDown && e.clickCount>1) {
				Text how = GameObject.Find("how").GetComponent<Text>();
				how.text= "How to Protect";
				
				Image manoRunDrch = GameObject.Find ("mano_run_drch").GetComponent<Image> ();
				manoRunDrch.enabled = false;
				Image areaRunDrch = GameObject.Find ("area_run_drch").GetComponent<Image> ();
				areaRunDrch.enabled = false;
				Text textoRunDrch = GameObject.Find ("texto_run_drch").GetComponent<Text> ();
				textoRunDrch.enabled = false;
				
				Image manoDragDown = GameObject.Find ("mano_drag_down").GetComponent<Image> ();
				manoDragDown.enabled = true;
				Image areaDragDown =GameObject.Find ("area_drag_down").GetComponent<Image> ();
				areaDragDown.enabled = true;
				Text textoDragDown = GameObject.Find ("texto_drag_down").GetComponent<Text> ();
				// Restarts all three drag-down animators together so hand, area and text stay in
				// sync.
				GameObject.Find ("mano_drag_down").GetComponent<Animator> ().Play ("cursor-area-paso3", -1, 0);
				GameObject.Find ("area_drag_down").GetComponent<Animator> ().Play ("cursor-area-paso3b", -1, 0);
				GameObject.Find ("texto_drag_down").GetComponent<Animator> ().Play ("cursor-area-paso3c", -1, 0);
				textoDragDown.enabled = true;
				paso++;
			}
		}

		if (paso == 4) {
			// Polled on every OnGUI call until the shield flag turns true.
			if(GameObject.Find("rey").GetComponent<CaminarTutorial>().protegido){
				Text how = GameObject.Find("how").GetComponent<Text>();
				how.text= "You're Ready!";

				Image manoDragDown = GameObject.Find ("mano_drag_down").GetComponent<Image> ();
				manoDragDown.enabled = false;
				Image areaDragDown = GameObject.Find ("area_drag_down").GetComponent<Image> ();
				areaDragDown.enabled = false;
				Text textoDragDown = GameObject.Find ("texto_drag_down").GetComponent<Text> ();
				textoDragDown.enabled = false;
				// Moving to 5 stops this branch from starting terminar more than once.
				paso++;

				StartCoroutine(terminar());
			}
		}
	}

	public IEnumerator terminar()
	{
		// The pause leaves "You're Ready!" on screen before the scene changes.
		yield return new WaitForSeconds(1.5f);
		SceneManager.LoadScene ("objetivos");
	}
}
