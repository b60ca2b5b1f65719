/*
 * Runs the main menu from touches. A raycast under each new touch finds the button hit, and a
 * level or difficulty button's renderer being enabled marks it as selected. Play sets loading,
 * which writes the selected level and difficulty to StaticArgs and loads the GramboLvl scene. The
 * controls button shows a screen that the next touch hides.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	public Transform lvl1Btn;
	public Transform lvl2Btn;
	public Transform lvl3Btn;

	public Transform easyBtn;
	public Transform hardBtn;

	public Transform controlsBtn;

	public Transform playBtn;
	public Transform exitBtn;

	public Transform loadScreen;
	public bool loading = false;

	public Transform controlScreen;
	public bool inControls = false;

	public StaticArgs GAME_SETTINGS;

	public void Update () {
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase == TouchPhase.Began)
				if(!inControls){
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit = new RaycastHit();
					if(Physics.Raycast(ray, out hit)){
					// Touching an unlit level button lights it and turns the other two off, so
					// after any touch exactly one is lit.
					if(hit.collider.name == "Lvl1Btn" && !lvl1Btn.renderer.enabled) {
							 lvl1Btn.renderer.enabled = true;
							lvl2Btn.renderer.enabled = false;
							 lvl3Btn.renderer.enabled = false;
						}
					if(hit.collider.name == "Lvl2Btn" && !lvl2Btn.renderer.enabled) {
							lvl1Btn.renderer.enabled = false;
							lvl2Btn.renderer.enabled = true;
							lvl3Btn.renderer.enabled = false;
						}
					if(hit.collider.name == "Lvl3Btn" && !lvl3Btn.renderer.enabled) {
							lvl1Btn.renderer.enabled = false;
							lvl2Btn.renderer.enabled = false;
							lvl3Btn.renderer.enabled = true;
						}

					if(hit.collider.name == "EasyBtn" && !easyBtn.renderer.enabled) {
							easyBtn.renderer.enabled = true;
							hardBtn.renderer.enabled = false;
						}
					if(hit.collider.name == "HardBtn" && !hardBtn.renderer.enabled) {
							easyBtn.renderer.enabled = false;
							hardBtn.renderer.enabled = true;
						}

						if(hit.collider.name == "ControlsBtn") {
							inControls = true;
							// The control screen is placed just in front of this object. While
							// inControls, the next new touch moves it back to x = -10 instead of
							// being raycast.
							controlScreen.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z-0.5f);}

					if(hit.collider.name == "PlayBtn") {
							playBtn.renderer.enabled = true;
							loading = true;}
					if(hit.collider.name == "ExitBtn") {
							exitBtn.renderer.enabled = true;
							Application.Quit();}
						
					
				}
			}else{
					inControls = false;
					controlScreen.transform.position = new Vector3(-10,transform.position.y,transform.position.z);
			}

		}
		// If no button in a group is lit, the matching StaticArgs value keeps whatever it held
		// before.
		if(loading)
		{
			if(lvl1Btn.renderer.enabled)
				StaticArgs.LEVEL = 1;
			else if(lvl2Btn.renderer.enabled)
				StaticArgs.LEVEL = 2;
			else if(lvl3Btn.renderer.enabled)
				StaticArgs.LEVEL = 3;

			if(easyBtn.renderer.enabled)
				StaticArgs.DIFFICULTY = 1;
			else if(hardBtn.renderer.enabled)
				StaticArgs.DIFFICULTY = 2;

			// The load screen is placed in front of the menu before the scene load starts.
			loadScreen.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z-0.5f);
			Application.LoadLevel("GramboLvl");
		}
	}
}
