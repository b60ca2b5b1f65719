/*
 * A simpler falling enemy that moves at DEFAULT_MOVESPD + 3. It costs blood pressure when it
 * passes y = -25 or touches the object named Ethel. It awards DEFAULT_ENEMY_PTVAL and dies on its
 * first cane hit.
 */
using UnityEngine;

public class EnemyMovingBehaviorScript : MonoBehaviour {

	public StaticArgs GAME_SETTINGS;

	public GameObject LM;
	public object LMS;
	public Transform particleEffect;
	
	public void Update () {
		LM = GameObject.Find("LevelManagerObj");
		LMS = LM.GetComponent("LevelManagerScript");

		transform.Translate(-Vector3.up *  (StaticArgs.DEFAULT_MOVESPD+3) * Time.deltaTime, Space.World);
		if (transform.position.y < -25){
			Destroy(this.gameObject);
			if(StaticArgs.DIFFICULTY == 2)
				((LevelManagerScript)LMS).ModifyBloodPressure(2);
			else
				((LevelManagerScript)LMS).ModifyBloodPressure(1);
		}
	}
	
	public void OnTriggerEnter (Collider other) {
		// Collisions are matched by object name, so only objects named exactly "Cane(Clone)" or
		// "Ethel" have any effect.
		switch(other.name){
		case "Cane(Clone)":
			Destroy(other.gameObject);
			Destroy(this.gameObject);
			Instantiate(particleEffect,new Vector3(transform.position.x,transform.position.y,transform.position.z), transform.rotation);
			((LevelManagerScript)LMS).ModifyScore(StaticArgs.DEFAULT_ENEMY_PTVAL);
			break;
		case "Ethel":
			Destroy(this.gameObject);
			// On hard the increase is DEFAULT_ENEMY_BPVAL plus half of it; otherwise it is
			// DEFAULT_ENEMY_BPVAL alone.
			if(StaticArgs.DIFFICULTY == 2)
				((LevelManagerScript)LMS).ModifyBloodPressure(StaticArgs.DEFAULT_ENEMY_BPVAL + StaticArgs.DEFAULT_ENEMY_BPVAL/2);
			else
				((LevelManagerScript)LMS).ModifyBloodPressure(StaticArgs.DEFAULT_ENEMY_BPVAL);
			break;
		}
	}
}
