/*
 * Waits timeDelay seconds, then returns to the main menu on the first new touch or left mouse
 * click.
 */
using UnityEngine;

public class CreditsScript : MonoBehaviour {

	public float timeDelay = 5f;

	public void Update(){
		if (timeDelay <= 0) {
			foreach(Touch touch in Input.touches)
			{
				if(touch.phase == TouchPhase.Began)
					Application.LoadLevel("MainMenu");
			}
			if(Input.GetMouseButtonDown(0))
			{
				Application.LoadLevel("MainMenu");
			}
				}
		else
			timeDelay -= Time.deltaTime;
		}
}
