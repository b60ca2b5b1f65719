/*
 * Destroys its object once more than maxTime seconds have passed since Start. It accumulates frame
 * time in curTime, converting it to float each frame.
 */
using UnityEngine;

public class KillTimer : MonoBehaviour {
	
	public float maxTime = 3f;
	public object curTime;
	public object part;
	public object step;
	
	public void Start () {
		curTime = 0;
		part = GetComponent("ParticleEmitter");
		step = 0;
	}
	
	public void Update () {
		curTime = System.Convert.ToSingle(curTime) + Time.deltaTime;
		if(System.Convert.ToSingle(curTime) > maxTime)
			Destroy(this.gameObject);	
	}
}
