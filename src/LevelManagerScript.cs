/*
 * Holds the level's timer, score and blood pressure, and moves the level from waiting to playing
 * to ending. Other scripts report changes through ModifyScore and ModifyBloodPressure, which apply
 * only while levelActive. Update eases the displayed values toward the current ones and loads
 * GameOver once displayed blood pressure passes 100. When levelDuration runs out, it slides the
 * road away, flags Ethel and waits for a tap to load Credits.
 */
using UnityEngine;

public class LevelManagerScript : MonoBehaviour {

	public StaticArgs GAME_SETTINGS;

	public 	float levelDuration = 200f;
	public bool levelActive = true;

	public float currentScore = 0;
	public int displayScore  = 0;
	public float currentBloodPressure = 0f;
	public float displayBloodPressure = 0f;

	public GUISkin guiSkin;

	public SoundManager soundManager;
	public AudioClip levelEndSound;

	public bool levelEnded = false;

	public void Start () {
	soundManager = (SoundManager)GameObject.FindWithTag("SoundManager").GetComponent("SoundManager");
	}
	
	public void OnGUI () {
		GUI.skin = guiSkin;

		if(!levelEnded){
			GUI.color = Color.red;
		}else{
			GUI.color = Color.yellow;
		}
		GUI.Label(new Rect(0,0,Screen.width,100),string.Empty + displayScore);
		if(levelEnded)
		GUI.Label(new Rect(0,Screen.height/2,Screen.width,200),"Tap to continue");

				// Shown before the first tap, while the level is inactive and time remains.
				if(levelActive == false && levelDuration > 0){
			GUI.Label(new Rect(0,Screen.height/2,Screen.width,200),"Tap to start");
				}

		if(levelDuration >= 0)
		GUI.Label(new Rect(10,Screen.height-130,Screen.width,100),"Time: "+ Mathf.Floor(levelDuration));

	}

	public void Update () {
		if(levelActive){
			if(currentScore > displayScore){
				// The score display closes 20% of the gap each frame and snaps to the value once
				// the gap is under 5. For example, current 100 and display 0 give 20, then 36, and
				// so on.
				displayScore = (int)(displayScore + (currentScore - displayScore) * 0.2f);
				if(currentScore - displayScore < 5)
					displayScore = (int)currentScore;
			}
			// Displayed blood pressure moves one unit per frame toward the current value, which is
			// the rate the gauge needle follows.
			if(currentBloodPressure > displayBloodPressure) 
				displayBloodPressure +=1;
			else if(currentBloodPressure < displayBloodPressure)
					displayBloodPressure -=1;
			if(displayBloodPressure >100)
				Application.LoadLevel("GameOver");
		}else{
			foreach(Touch touch in Input.touches)
			{
				if(touch.phase == TouchPhase.Began){
					levelActive = true;
				}
			}
			if(Input.GetKey("space"))
				levelActive = true;
		}

		// levelDuration counts down only while active. Once it reaches zero, this branch runs
		// every frame and keeps the level inactive.
		if(levelDuration <= 0){
			levelActive = false;
			GameObject road = GameObject.Find("Road");
			MaterialPanner mp = null;
			// Comparing with levelEndSound makes the music switch and restart happen only once.
			if(soundManager.bgm != levelEndSound){
				soundManager.bgm = levelEndSound;
				soundManager.RestartBGM();
			}
			// The road slides down with its texture scrolling stopped until y drops below -20.
			// Then Ethel is flagged and a tap or click loads Credits.
			if(road.transform.position.y >= -20){
				road.transform.Translate(-Vector3.up*StaticArgs.ROAD_MOVESPD*Time.deltaTime, Space.World);
				mp = (MaterialPanner)road.GetComponent("MaterialPanner");
				mp.ySpeed = 0;
			}else{
				levelEnded = true;
				GameObject ethel = GameObject.FindWithTag("Ethel");
				EthelBehaviorScript ebs = (EthelBehaviorScript)ethel.GetComponent("EthelBehaviorScript");
				ebs.endLevelTriggered = true;
				foreach(Touch touch in Input.touches)
				{
					if(touch.phase == TouchPhase.Began)
						Application.LoadLevel("Credits");
				}
				if(Input.GetMouseButtonDown(0))
				{
					Application.LoadLevel("Credits");
				}
			}
		}else if(levelActive){levelDuration -= Time.deltaTime;}
	}

	public void ModifyScore (object amount){
		if(levelActive){currentScore += System.Convert.ToSingle(amount);}
	}

	public void ModifyBloodPressure (object amount){
		if(levelActive){
			currentBloodPressure += System.Convert.ToSingle(amount); 
			// Blood pressure is floored at zero here; the upper limit is only the greater-than-100
			// check in Update.
			if(currentBloodPressure <0) currentBloodPressure = 0;
		}
	}

}
