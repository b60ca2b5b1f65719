/*
 * Creates the player character at start and, while the level is active, spawns hazards, cars,
 * pickups, pedestrians and paired light poles on randomized timers. Start looks up the level
 * manager and sprite batch, instantiates grambo at a fixed location, and names and tags it Ethel,
 * the name obstacles match on contact. Update rolls a weighted table each time spawnTimer runs
 * out, places the chosen prefab at a random horizontal offset and resets the timer. Light poles
 * use their own timer and wait until levelDuration reaches 5.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SpawnerScript : MonoBehaviour
{
	public StaticArgs GAME_SETTINGS;
	/// <summary>
	/// Seconds until the next spawn roll; Update counts it down and refills it after each spawn.
	/// </summary>
	public float spawnTimer;
	public float spawnDelayMax = 2.0f;
	public Transform skater;
	public Transform unicycle;
	public Transform rollerBlader;
	public Transform razor;
	public Transform hotDog;
	public Transform bicycle;
	public Transform cone;
	public Transform car1;
	public Transform car2;
	public Transform car3;
	public Transform roadBlock;
	public Transform parkingMeter;
	public Transform lightPoleLeft;
	public Transform lightPoleRight;
	/// <summary>
	/// Seconds until the next pair of light poles, refilled to LIGHTPOLE_SPAWN_FREQ.
	/// </summary>
	public float lightSpawnTimer;
	public Transform pickup;
	public int spawnXvariance = 6;
	public GameObject LM;
	public object LMS;
	public SpriteManager spriteBatch;
	public Transform grambo;
	public Vector3 gramboLocation;

	public virtual void Start()
	{
		gramboLocation = new Vector3(2,-9,30);
		LM = GameObject.Find("LevelManagerObj");
		LMS = LM.GetComponent("LevelManagerScript");
		spriteBatch = (SpriteManager)GameObject.FindWithTag("SpriteBatch").GetComponent(typeof(SpriteManager));
		Quaternion ethelRotation = new Quaternion(0,0,0,0);
		// The eulerAngles setter overwrites the whole quaternion, so its starting components do
		// not matter.
		ethelRotation.eulerAngles = new Vector3(90,180,0);
		Transform ethel = (Transform)UnityEngine.Object.Instantiate(grambo, gramboLocation, ethelRotation);
		print(ethel);
		ethel.name = "Ethel";
		ethel.tag = "Ethel";
		// The character's animator is pointed at the shared sprite batch right away.
		SpriteAnimator sa = (SpriteAnimator)ethel.GetComponent("SpriteAnimator");
		sa.spriteBatch = spriteBatch;
	}

	public virtual void Update()
	{
		if(RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(LMS, "levelActive")))
		{
			// A timer at or below zero triggers one spawn and otherwise only counts down, so at
			// most one object spawns per frame.
			if(!(spawnTimer > 0))
			{
				// Integer Random.Range excludes its upper bound, so roll is 1 to 19. Rolls 1-4 (4
				// in 19) give a hazard or car, 5-7 (3 in 19) a pickup, and 8-19 (12 in 19) a
				// pedestrian.
				int roll = UnityEngine.Random.Range(1, 20);
				int xOffset;
				Vector3 spawnPosition;
				if(roll <= 4)
				{
					// car is 1 to 4: cone, road block and parking meter each take one value, and 4
					// picks one of three cars.
					int car = UnityEngine.Random.Range(1, 5);
					if(car == 1)
					{
						// xOffset runs from -spawnXvariance to spawnXvariance - 1, so with the
						// default 6 it is -6 to 5.
						xOffset = UnityEngine.Random.Range(-spawnXvariance, spawnXvariance);
						spawnPosition = new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z);
						UnityEngine.Object.Instantiate(cone, spawnPosition, transform.rotation);
						spawnTimer = UnityEngine.Random.Range(StaticArgs.ENEMY_SPAWN_FREQ / 2, StaticArgs.ENEMY_SPAWN_FREQ);
					}
					else if(car == 2)
					{
						xOffset = UnityEngine.Random.Range(-spawnXvariance, spawnXvariance);
						spawnPosition = new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z);
						UnityEngine.Object.Instantiate(roadBlock, spawnPosition, transform.rotation);
						spawnTimer = UnityEngine.Random.Range(StaticArgs.ENEMY_SPAWN_FREQ / 2, StaticArgs.ENEMY_SPAWN_FREQ);
					}
					else if(car == 3)
					{
						xOffset = UnityEngine.Random.Range(-spawnXvariance, spawnXvariance);
						spawnPosition = new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z);
						UnityEngine.Object.Instantiate(parkingMeter, spawnPosition, transform.rotation);
						spawnTimer = UnityEngine.Random.Range(StaticArgs.ENEMY_SPAWN_FREQ / 2, StaticArgs.ENEMY_SPAWN_FREQ);
					}
					else
					{
						// carNum is 1 to 3. car1 goes left of the spawner with an offset of -7 to
						// -3, while car2 and car3 go right with 2 to 6.
						int carNum = UnityEngine.Random.Range(1,4);
						if(carNum == 1)
						{
							xOffset = UnityEngine.Random.Range(-7, -2);
							spawnPosition = new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z);
							UnityEngine.Object.Instantiate(car1, spawnPosition, transform.rotation);
							spawnTimer = UnityEngine.Random.Range(StaticArgs.ENEMY_SPAWN_FREQ / 2, StaticArgs.ENEMY_SPAWN_FREQ);
						}
						else if(carNum == 2)
						{
							xOffset = UnityEngine.Random.Range(2, 7);
							spawnPosition = new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z);
							UnityEngine.Object.Instantiate(car2, spawnPosition, transform.rotation);
							spawnTimer = UnityEngine.Random.Range(StaticArgs.ENEMY_SPAWN_FREQ / 2, StaticArgs.ENEMY_SPAWN_FREQ);
						}
						else
						{
							xOffset = UnityEngine.Random.Range(2, 7);
							spawnPosition = new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z);
							UnityEngine.Object.Instantiate(car3, spawnPosition, transform.rotation);
							spawnTimer = UnityEngine.Random.Range(StaticArgs.ENEMY_SPAWN_FREQ / 2, StaticArgs.ENEMY_SPAWN_FREQ);
						}
					}
				}
				else if(roll > 4 && roll <= 7)
				{
					xOffset = UnityEngine.Random.Range(-spawnXvariance, spawnXvariance);
					spawnPosition = new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z);
					UnityEngine.Object.Instantiate(pickup, spawnPosition, transform.rotation);
					spawnTimer = UnityEngine.Random.Range(StaticArgs.ENEMY_SPAWN_FREQ / 2, StaticArgs.ENEMY_SPAWN_FREQ);
				}
				else
				{
					// enemyValue is 1 to 6, so exactly one case below always runs and pedestrian is set.
					int enemyValue = UnityEngine.Random.Range(1,7);
					object pedestrianAnimator;
					object batch = null;
					object pedestrian = null;
					switch(enemyValue)
					{
						case 1:
						xOffset = UnityEngine.Random.Range(-spawnXvariance, spawnXvariance);
						spawnPosition = new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z);
						pedestrian = UnityEngine.Object.Instantiate(skater, spawnPosition, transform.rotation);
						spawnTimer = UnityEngine.Random.Range(StaticArgs.ENEMY_SPAWN_FREQ / 2, StaticArgs.ENEMY_SPAWN_FREQ);
						break;
						case 2:
						xOffset = UnityEngine.Random.Range(-spawnXvariance, spawnXvariance);
						spawnPosition = new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z);
						pedestrian = UnityEngine.Object.Instantiate(unicycle, spawnPosition, transform.rotation);
						spawnTimer = UnityEngine.Random.Range(StaticArgs.ENEMY_SPAWN_FREQ / 2, StaticArgs.ENEMY_SPAWN_FREQ);
						break;
						case 3:
						xOffset = UnityEngine.Random.Range(-spawnXvariance, spawnXvariance);
						spawnPosition = new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z);
						pedestrian = UnityEngine.Object.Instantiate(rollerBlader, spawnPosition, transform.rotation);
						spawnTimer = UnityEngine.Random.Range(StaticArgs.ENEMY_SPAWN_FREQ / 2, StaticArgs.ENEMY_SPAWN_FREQ);
						break;
						case 4:
						xOffset = UnityEngine.Random.Range(-spawnXvariance, spawnXvariance);
						spawnPosition = new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z);
						pedestrian = UnityEngine.Object.Instantiate(razor, spawnPosition, transform.rotation);
						spawnTimer = UnityEngine.Random.Range(StaticArgs.ENEMY_SPAWN_FREQ / 2, StaticArgs.ENEMY_SPAWN_FREQ);
						break;
						case 5:
						xOffset = UnityEngine.Random.Range(-spawnXvariance, spawnXvariance);
						spawnPosition = new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z);
						pedestrian = UnityEngine.Object.Instantiate(hotDog, spawnPosition, transform.rotation);
						spawnTimer = UnityEngine.Random.Range(StaticArgs.ENEMY_SPAWN_FREQ / 2, StaticArgs.ENEMY_SPAWN_FREQ);
						break;
						case 6:
						xOffset = UnityEngine.Random.Range(-spawnXvariance, spawnXvariance);
						spawnPosition = new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z);
						pedestrian = UnityEngine.Object.Instantiate(bicycle, spawnPosition, transform.rotation);
						spawnTimer = UnityEngine.Random.Range(StaticArgs.ENEMY_SPAWN_FREQ / 2, StaticArgs.ENEMY_SPAWN_FREQ);
						break;
					}
					// The animator is reached by name through late binding. If the prefab has one,
					// its spriteBatch is set from batch and Load runs at once, and Load finds the
					// sprite batch by tag itself.
					pedestrianAnimator = UnityRuntimeServices.Invoke(pedestrian, "GetComponent", new object[]{"SpriteAnimator"}, typeof(MonoBehaviour));
					if(RuntimeServices.ToBool(pedestrianAnimator))
					{
						RuntimeServices.SetProperty(pedestrianAnimator, "spriteBatch", batch);
						UnityRuntimeServices.Invoke(pedestrianAnimator, "Load", new object[0], typeof(MonoBehaviour));
					}
				}
			}
			else
			{
				// Time.deltaTime makes the timer count seconds regardless of frame rate.
				spawnTimer -= Time.deltaTime;
			}
			// Until levelDuration is at least 5, the else branch keeps lowering lightSpawnTimer,
			// so the first pair appears as soon as that threshold is met.
			if(!(lightSpawnTimer > 0) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", UnityRuntimeServices.GetProperty(LMS, "levelDuration"), 5)))
			{
				// The poles sit at fixed x of -9.2 and 9.2 whatever the spawner's own x, and 0.4
				// lower in z than the spawner.
				Vector3 left = new Vector3(-9.2f,transform.position.y,transform.position.z - 0.4f);
				Vector3 right = new Vector3(9.2f,transform.position.y,transform.position.z - 0.4f);
				UnityEngine.Object.Instantiate(lightPoleLeft, left, transform.rotation);
				UnityEngine.Object.Instantiate(lightPoleRight, right, transform.rotation);
				lightSpawnTimer = StaticArgs.LIGHTPOLE_SPAWN_FREQ;
			}
			else
			{
				lightSpawnTimer -= Time.deltaTime;
			}
		}
	}

	public virtual void Main()
	{
	}
}
