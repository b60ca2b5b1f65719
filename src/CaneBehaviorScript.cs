/*
 * Moves a thrown cane straight up at CANE_MOVESPD units per second and destroys it once it passes
 * y = 20.
 */
using UnityEngine;

public class CaneBehaviorScript : MonoBehaviour {

	public StaticArgs GAME_SETTINGS;

	public GameObject LM;
	public object LMS;

	public void Update () {
		LM = GameObject.Find("LevelManagerObj");
		LMS = LM.GetComponent("LevelManagerScript");

		transform.Translate(Vector3.up *  StaticArgs.CANE_MOVESPD * Time.deltaTime, Space.World);
		if (transform.position.y > 20) {
			// On hard (DIFFICULTY 2), a cane that reaches the top adds 1 to blood pressure.
			if(StaticArgs.DIFFICULTY == 2)
				((LevelManagerScript)LMS).ModifyBloodPressure(1);
			Destroy(this.gameObject);
		}
	
	}
}
