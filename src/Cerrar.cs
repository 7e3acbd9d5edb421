/*
 * Labels the child Text for exiting; cerrar quits the running application.
 */
using UnityEngine;

[System.Serializable]
public class Cerrar : MonoBehaviour {
	public void Start()
	{
		transform.Find("Text").gameObject.GetComponent<UnityEngine.UI.Text>().text = "Exit Game ";
	}
	public void cerrar() 
	{
		Application.Quit();
	}
}
