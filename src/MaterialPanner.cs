/*
 * Scrolls this renderer's main texture offset by (xSpeed, ySpeed) times scale per second, only
 * while the level manager reports the level active. At the level's end, the manager sets ySpeed to
 * zero on the road.
 */
using UnityEngine;

public class MaterialPanner : MonoBehaviour 
{	
	public float xSpeed;
	public float ySpeed;
	public float scale = 1;
	
	public GameObject LM;
	public object LMS;
	
	public void Update()
	{
		LM = GameObject.Find("LevelManagerObj");
		LMS = LM.GetComponent("LevelManagerScript");

		if(((LevelManagerScript)LMS).levelActive)
		renderer.material.mainTextureOffset = renderer.material.mainTextureOffset + new Vector2 (xSpeed,ySpeed) * scale * Time.deltaTime;
	}
}
