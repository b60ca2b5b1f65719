/*
 * Scrolls two road segments, RoadA and RoadB, downward while the level is active. Once a segment
 * falls to y -40 it leapfrogs to 40 above the other, so the road appears endless.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class RoadBehaviorScript : MonoBehaviour
{
	public StaticArgs GAME_SETTINGS;
	public GameObject LM;
	public object LMS;

	public virtual void Update()
	{
		// The level manager is looked up again every frame, as this class has no Start.
		LM = GameObject.Find("LevelManagerObj");
		LMS = LM.GetComponent("LevelManagerScript");
		if(RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(LMS, "levelActive")))
			transform.Translate(-Vector3.up * StaticArgs.ROAD_MOVESPD * Time.deltaTime, Space.World);
		if(!(transform.position.y > -40.0f))
		{
			if(gameObject.name == "RoadA")
			{
				GameObject road = GameObject.Find("RoadB");
				transform.position = new Vector3(road.transform.position.x, road.transform.position.y + 40, road.transform.position.z);
			}
			else
			{
				GameObject road = GameObject.Find("RoadA");
				transform.position = new Vector3(road.transform.position.x, road.transform.position.y + 40, road.transform.position.z);
			}
		}
	}

	public virtual void Main()
	{
	}
}
