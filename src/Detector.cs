/*
 * Each Fire1 press spawns brick at pointer x, screen bottom, ten units out.
 */
using UnityEngine;

[System.Serializable]
public class Detector : MonoBehaviour {
	
	public Transform brick;
	
	public void  Update (){
		if (Input.GetButtonDown("Fire1")){
			Instantiate(brick,Camera.main.ScreenToWorldPoint( new Vector3(Input.mousePosition.x,0,10)), Quaternion.identity);
		}
		
	}
}
