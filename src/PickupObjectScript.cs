/*
 * Drifts a pickup down the screen and destroys it below y -25. When a collider carrying
 * EthelBehaviorScript touches it, it plays a sound, removes itself, may award score and changes
 * blood pressure by PICKUP_BPVAL times healthUp.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class PickupObjectScript : MonoBehaviour
{
	public StaticArgs GAME_SETTINGS;
	public GameObject LM;
	public object LMS;
	public Transform particleEffect;
	public int healthUp = 2;
	public AudioClip pickUpSound;
	public SoundManager soundManager;

	public virtual void Start()
	{
		LM = GameObject.Find("LevelManagerObj");
		LMS = LM.GetComponent("LevelManagerScript");
		soundManager = (SoundManager)GameObject.FindWithTag("SoundManager").GetComponent("SoundManager");
		// Random.value lies in 0 to 1, so about half the pickups become a pill bottle worth 6
		// instead of 2 and reload their animation under that name.
		if(!(UnityEngine.Random.value <= 0.5f))
		{
			healthUp += 4;
			SpriteAnimator sa = (SpriteAnimator)GetComponent("SpriteAnimator");
			sa.aniName = "PillBottle";
			sa.Load();
		}
	}

	public virtual void Update()
	{
		transform.Translate(-Vector3.up * StaticArgs.DEFAULT_MOVESPD * Time.deltaTime, Space.World);
		if(!(transform.position.y >= -25))
			UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		EthelBehaviorScript ethScript = (EthelBehaviorScript)other.GetComponent("EthelBehaviorScript");
		if(ethScript)
		{
			soundManager.PlaySound(transform.position, pickUpSound);
			// Destroy takes effect at the end of the frame, so the calls below still run.
			UnityEngine.Object.Destroy(gameObject);
			// Pressure is read before this pickup modifies it; the score is 15 * healthUp, so 30
			// at 2 or 90 at 6.
			if(RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", UnityRuntimeServices.GetProperty(LMS, "currentBloodPressure"), 5)))
				UnityRuntimeServices.Invoke(LMS, "ModifyScore", new object[]{15 * healthUp}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(LMS, "ModifyBloodPressure", new object[]{StaticArgs.PICKUP_BPVAL * healthUp}, typeof(MonoBehaviour));
		}
	}

	public virtual void Main()
	{
	}
}
