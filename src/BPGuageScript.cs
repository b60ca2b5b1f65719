/*
 * Rotates this object one degree about the world z axis each frame in which the level manager's
 * displayed blood pressure has changed. It turns negative z when the value rose and positive z
 * when it fell, so the angle follows the value unit for unit.
 */
using UnityEngine;

public class BPGuageScript : MonoBehaviour {

	public GameObject LM;
	public object LMS;
	public float bpGuageVal = 0f;

	public void Update () {
		LM = GameObject.Find("LevelManagerObj");
		LMS = LM.GetComponent("LevelManagerScript");

		// The displayed value moves by 1 per frame, so each step here is one unit and one degree.
		if (bpGuageVal < ((LevelManagerScript)LMS).displayBloodPressure) {
			bpGuageVal = ((LevelManagerScript)LMS).displayBloodPressure;
			transform.Rotate(-Vector3.forward,Space.World);
		}
		if (bpGuageVal > ((LevelManagerScript)LMS).displayBloodPressure) {
			bpGuageVal = ((LevelManagerScript)LMS).displayBloodPressure;
			transform.Rotate(Vector3.forward,Space.World);
		}
	}
}
