/*
 * Moves an obstacle down the screen each frame and removes it once it passes y -25 or the level
 * stops. On trigger contact it either breaks a cane or raises blood pressure. Start must run
 * first, because Update and OnTriggerEnter use the level manager and sound manager it finds. LMS
 * is held as object, so levelActive and ModifyBloodPressure are resolved by name at run time.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class ObstacleBehaviorScript : MonoBehaviour
{
	public StaticArgs GAME_SETTINGS;
	public GameObject LM;
	public object LMS;
	public SoundManager soundManager;
	public AudioClip hitSound;
	public int attackPower = 2;

	public virtual void Start()
	{
		LM = GameObject.Find("LevelManagerObj");
		LMS = LM.GetComponent("LevelManagerScript");
		soundManager = (SoundManager)GameObject.FindWithTag("SoundManager").GetComponent("SoundManager");
	}

	public virtual void Update()
	{
		// The move is in world space, so the obstacle's own rotation does not change the downward
		// direction.
		transform.Translate(-Vector3.up * StaticArgs.DEFAULT_MOVESPD * Time.deltaTime, Space.World);
		if(!(transform.position.y >= -25))
			UnityEngine.Object.Destroy(gameObject);
		if(!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(LMS, "levelActive")))
			UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		EthelBehaviorScript ethScript = (EthelBehaviorScript)other.GetComponent("EthelBehaviorScript");
		// A collider carrying EthelBehaviorScript gets the hit applied here, once: the switch below is
		// not reached, so its "Ethel" case does not apply a second hit.
		if(ethScript)
		{
			if(hitSound)
				soundManager.PlaySound(transform.position, hitSound);
			// On difficulty 2 the hit adds half the enemy value on top of attackPower times the
			// obstacle value; with the default attackPower of 2 that is 2 * DEFAULT_OBST_BPVAL +
			// DEFAULT_ENEMY_BPVAL / 2.
			if(StaticArgs.DIFFICULTY == 2)
				UnityRuntimeServices.Invoke(LMS, "ModifyBloodPressure", new object[]{attackPower * StaticArgs.DEFAULT_OBST_BPVAL + StaticArgs.DEFAULT_ENEMY_BPVAL / 2}, typeof(MonoBehaviour));
			else
				UnityRuntimeServices.Invoke(LMS, "ModifyBloodPressure", new object[]{attackPower * StaticArgs.DEFAULT_OBST_BPVAL}, typeof(MonoBehaviour));
			return;
		}
		switch(other.name)
		{
			// Unity names instantiated copies with a (Clone) suffix, so this matches spawned
			// canes, which are destroyed on contact.
			case "Cane(Clone)":
			UnityEngine.Object.Destroy(other.gameObject);
			if(hitSound)
				soundManager.PlaySound(transform.position, hitSound);
			break;
			case "Ethel":
			if(hitSound)
				soundManager.PlaySound(transform.position, hitSound);
			if(StaticArgs.DIFFICULTY == 2)
				UnityRuntimeServices.Invoke(LMS, "ModifyBloodPressure", new object[]{StaticArgs.DEFAULT_OBST_BPVAL + StaticArgs.DEFAULT_ENEMY_BPVAL / 2}, typeof(MonoBehaviour));
			else
				UnityRuntimeServices.Invoke(LMS, "ModifyBloodPressure", new object[]{StaticArgs.DEFAULT_OBST_BPVAL}, typeof(MonoBehaviour));
			break;
			default:
			break;
		}
	}

	public virtual void Main()
	{
	}
}
