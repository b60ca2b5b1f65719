/*
 * Ends a particle effect in two stages. After maxTime (the emitter's maxEnergy when useEnergy is
 * set) it stops emission. After a second equal interval it destroys the object, giving live
 * particles time to expire.
 */
using UnityEngine;

public class KillTimerParticle : MonoBehaviour {

	public bool useEnergy = true;
	public float maxTime = 3f;
	public object curTime;
	public object part;
	public object step;
	
	public void Start () {
		curTime = 0;
		part = GetComponent("ParticleEmitter");
		step = 0;

		if ( useEnergy)
			maxTime = ((ParticleEmitter)part).maxEnergy;
	}
	
	public void Update () {

		curTime = System.Convert.ToSingle(curTime) + Time.deltaTime;
		if(System.Convert.ToSingle(curTime) > maxTime)
		{
			curTime = 0;
			// step goes 0 to 1 at the first timeout, and the object is destroyed at the second.
			if(object.Equals(step, 0))
			{
				((ParticleEmitter)part).emit =false;
				step = 1;
			}
			else if (object.Equals(step, 1))
				Destroy(this.gameObject);
		}
	}
}
