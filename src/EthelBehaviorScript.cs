/*
 * Drives the Ethel object. While the level is active, she moves horizontally from tilt or arrow
 * keys and throws canes on the down key or a new touch, gated by a shared cooldown. She blinks
 * after being hit. Once the level manager sets endLevelTriggered and the level is inactive, she
 * walks upward instead until y reaches 8.
 */
using UnityEngine;

public class EthelBehaviorScript : MonoBehaviour {

	public StaticArgs GAME_SETTINGS;

	public Transform cane;

	public float fireDelay = 1f;
	public float fireDelayMax = 1f;

	public bool hitEffectOn = false;
	public float hitEffectTimer;
	public float numBlinks;

	public AudioClip caneThrowSound;
	public AudioClip hitSound;
	public SoundManager soundManager;

	public SpriteAnimator animator;

	public GameObject LM;
	public object LMS;
	public bool endLevelTriggered = false;

	public void Start(){
		soundManager = (SoundManager)GameObject.FindWithTag("SoundManager").GetComponent("SoundManager");
		LM = GameObject.Find("LevelManagerObj");
		LMS = LM.GetComponent("LevelManagerScript");
		animator = (SpriteAnimator)GetComponent("SpriteAnimator");
		animator.spriteBatch = (SpriteManager)GameObject.FindWithTag("SpriteBatch").GetComponent("SpriteManager");
	}
	public void Update () {
		if(((LevelManagerScript)LMS).levelActive){
			Vector3 v = Vector3.zero;
			// Device tilt along y becomes horizontal motion, capped at length 1 and scaled by
			// frame time.
			v.x = -Input.acceleration.y;
			if ( v.sqrMagnitude > 1 ) v.Normalize();
			v *= Time.deltaTime;
			
			// An arrow key replaces the tilt value with a fixed 0.01 that is not scaled by frame
			// time.
			if(Input.GetKey("left"))
				v.x = -0.01f;
			if(Input.GetKey("right"))
				v.x = 0.01f;

			// Keyboard and touch throws both reset fireDelay to CANE_SHOOT_FREQ, which blocks
			// further throws until it counts back down to zero or below.
			if(Input.GetKey("down") && fireDelay <= 0){
				Instantiate(cane,new Vector3(transform.position.x,transform.position.y,transform.position.z), transform.rotation);
				fireDelay = StaticArgs.CANE_SHOOT_FREQ;
				soundManager.PlaySound(transform.position, caneThrowSound);
				animator.PlayOnce();
			}

			// Final step is v times ETHEL_MOVESPD, and the clamp after it keeps x within [-7, 7].
			transform.Translate(v*StaticArgs.ETHEL_MOVESPD, Space.World);

			transform.position = new Vector3(Mathf.Clamp(transform.position.x,-7,7),transform.position.y,transform.position.z);
			
		
		//shooting
		foreach(Touch touch in Input.touches)
		{
				if(touch.phase == TouchPhase.Began && fireDelay <= 0)
				{
					Instantiate(cane,new Vector3(transform.position.x,transform.position.y,transform.position.z), transform.rotation);
					fireDelay = StaticArgs.CANE_SHOOT_FREQ;
					soundManager.PlaySound(transform.position, caneThrowSound);
					animator.PlayOnce();
				}
		}
		// fireDelay counts down only while positive.
		if(fireDelay > 0)
			fireDelay -= Time.deltaTime;


		// Blink effect: the renderer toggles every 0.1 s. After the seventh toggle it is forced
		// visible and the effect ends, about 0.7 s in all.
		if(hitEffectOn){
			hitEffectTimer += Time.deltaTime;
			if (hitEffectTimer >= .1f){
				if(this.renderer.enabled == true)
					this.renderer.enabled = false;
				else if(!this.renderer.enabled)
					this.renderer.enabled = true;
				hitEffectTimer = 0;
				numBlinks += 1;
			}
			if(numBlinks > 6){
				hitEffectOn = false;
				numBlinks = 0;
				this.renderer.enabled = true;
				
			}
		}
		}else if (endLevelTriggered)
			if(transform.position.y < 8)
				transform.Translate(Vector3.up*StaticArgs.ETHEL_MOVESPD*Time.deltaTime, Space.World);

		}
	
	public void HitEffectOn (){
		hitEffectOn = true;
	}

	/// <summary>
	/// A hit counts only while the level is active and the other object is not a light pole, cane
	/// or pickup clone. It then starts the blink and plays hitSound.
	/// </summary>
	public void OnTriggerEnter (Collider other) {
		LM = GameObject.Find("LevelManagerObj");
		LMS = LM.GetComponent("LevelManagerScript");
		if(((LevelManagerScript)LMS).levelActive && other.name != "LightPoleLeft(Clone)" && other.name != "Cane(Clone)" && other.name != "Pickup(Clone)" && other.name != "LightPoleRight(Clone)"){
		HitEffectOn();
		soundManager.PlaySound(transform.position, hitSound);
		}
	}
}
