/*
 * Returns to the main menu on the first new touch or left mouse click.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {
	// Update is called once per frame
	public void Update () {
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
}
