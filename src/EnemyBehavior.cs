/*
 * Moves an enemy down the screen and settles its outcome with the level manager. Passing y = -25
 * raises blood pressure, and touching Ethel raises it by an amount scaled by attackPower and
 * health. Cane hits wear health down until the enemy dies and adds its score.
 */
using UnityEngine;

public class EnemyBehavior : MonoBehaviour {

	public StaticArgs GAME_SETTINGS;
	public int movementSpeed = 10;

	public GameObject LM;
	public object LMS;

	public Transform particleEffect;
	public AudioClip clip;
	public SoundManager soundManager;

	public int attackPower = 2;
	public int health = 1;
	public int scoreValue = 35;
	public int baseScoreValue = 35;

	public void Start () {
		soundManager = (SoundManager)GameObject.FindWithTag("SoundManager").GetComponent("SoundManager");
		// Score is fixed here from the starting health. For example, health 3 with baseScoreValue
		// 35 gives 105, and later hits lower health but not this value.
		scoreValue = health * baseScoreValue;

		LM = GameObject.Find("LevelManagerObj");
		LMS = LM.GetComponent("LevelManagerScript");
	}
	
	// Update is called once per frame
	public void Update () {
		transform.Translate(-Vector3.up *  movementSpeed * Time.deltaTime, Space.World);
		// Escaping past the bottom costs 2 blood pressure on hard (DIFFICULTY 2) and 1 otherwise.
		if (transform.position.y < -25){
			Destroy(this.gameObject);

			if(StaticArgs.DIFFICULTY == 2)
				((LevelManagerScript)LMS).ModifyBloodPressure(2);
			else
				((LevelManagerScript)LMS).ModifyBloodPressure(1);
		}

		// While the level is inactive, any enemy still present is removed on its next frame.
		if(!((LevelManagerScript)LMS).levelActive)
			Destroy(this.gameObject);
	}

	public void OnTriggerEnter (Collider other) {
		// es is non-null only when the other object carries an EthelBehaviorScript component.
		EthelBehaviorScript es = (EthelBehaviorScript)other.GetComponent("EthelBehaviorScript");
		// Touching Ethel adds attackPower*health*DEFAULT_ENEMY_BPVAL, plus half of
		// DEFAULT_ENEMY_BPVAL on hard. This is instead of the "Ethel" case below, which is not reached.
		if(es){
			Destroy(this.gameObject);

			if(StaticArgs.DIFFICULTY == 2)
				((LevelManagerScript)LMS).ModifyBloodPressure(attackPower*health*StaticArgs.DEFAULT_ENEMY_BPVAL + StaticArgs.DEFAULT_ENEMY_BPVAL/2);
			else
				((LevelManagerScript)LMS).ModifyBloodPressure(attackPower*health*StaticArgs.DEFAULT_ENEMY_BPVAL);
			return;
		}


		switch(other.name){
		// Each cane hit destroys the cane and takes one point of health, and the enemy dies once
		// health reaches zero.
		case "Cane(Clone)":
			Destroy(other.gameObject);
			health -= 1;
			soundManager.PlaySound(transform.position, clip);
			if(health <= 0)
				Die();
			break;
		case "Ethel":
			Destroy(this.gameObject);
			if(StaticArgs.DIFFICULTY == 2)
				((LevelManagerScript)LMS).ModifyBloodPressure(StaticArgs.DEFAULT_ENEMY_BPVAL + StaticArgs.DEFAULT_ENEMY_BPVAL/2);
			else
				((LevelManagerScript)LMS).ModifyBloodPressure(StaticArgs.DEFAULT_ENEMY_BPVAL);
			break;
		}
	}

	/// <summary>
	/// Spawns the particle effect at the enemy's position and plays the hit sound. It adds
	/// scoreValue (ignored by the manager while the level is inactive) and removes the enemy.
	/// </summary>
	public void Die(){
		Instantiate(particleEffect,new Vector3(transform.position.x,transform.position.y,transform.position.z), transform.rotation);
		soundManager.PlaySound(transform.position, clip);
		((LevelManagerScript)LMS).ModifyScore(scoreValue);
		Destroy(this.gameObject);
	}
}
