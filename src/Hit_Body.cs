/*
 * Handles bullet hits on an enemy or dog. The component on the hit collider passes damage to
 * Status on the root object, then routes by its own tag to the root's Hit_Body, which either
 * counts hits or kills outright. Every death path spawns deadBodyPrefab at the root's position,
 * rotation and stored scale, then destroys the whole root. The headshot, single-hit and
 * counted-hit deaths may first play a voice clip from VPs, choose a death animation index on the
 * prefab's RandomDeathAnims, and disable all child colliders. Start must run before a kill so that
 * myScale and hitCounter are set.
 */
using UnityEngine;
 
public class Hit_Body : AS_BulletHiter 
{
	public GameObject deadBodyPrefab;
	private GameObject deadBody;
	public GameObject bloodPrefab;
	public GameObject bloodEffect;
	public string hitOrgan;
	public AnimationClip[] deathAnims;
	private int RandomStaticAnim;
	/// <summary>
	/// ApplyDamage does nothing once this is true on the instance handling the call.
	/// </summary>
	private bool thisOneDead;
	/// <summary>
	/// Root scale captured in Start and copied onto each spawned corpse, so the corpse matches the
	/// enemy's size.
	/// </summary>
	private Vector3 myScale;
	/// <summary>
	/// Counted hits left before ApplyDamage kills; Start sets it from the equipped gun.
	/// </summary>
	private int hitCounter;
	public GameObject HeadShotCanvas;
	public GameObject bloodProjector;
	
	public AudioClip[] VPs;
	private bool ActionCameraFound;
	private Component[] CollidersAll;
	
	void Start()
	{
		
		myScale = transform.root.gameObject.transform.localScale;
		// GunEquipped 0 to 3 gives two hits and 4 gives one; any other value leaves the counter at
		// 0, so the first counted hit kills.
		if(PlayerPrefs.GetInt("GunEquipped") == 0)
		{
			hitCounter = 2;
			
		}
		if(PlayerPrefs.GetInt("GunEquipped") == 1 || PlayerPrefs.GetInt("GunEquipped") == 2 || PlayerPrefs.GetInt("GunEquipped") == 3)
		{
			hitCounter = 2;
			
		}
		if(PlayerPrefs.GetInt("GunEquipped") == 4)
		{
			hitCounter = 1;
		}
	}
	
	public Vector3 hitPoint = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// Static, so every Hit_Body shares one cursor into VPs; each voice line advances it and wraps
	/// with modulo, e.g. with three clips, 2 becomes 3 and then 0.
	/// </summary>
	static public int TempRandom = 0;
	
    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
		// Points the tagged action camera, if one exists, at this enemy's root before any damage
		// or destruction happens.
		if(GameObject.FindGameObjectWithTag("myActionCam"))
		{
			GameObject.FindGameObjectWithTag("myActionCam").GetComponent<smoothlookAtCS>().target = gameObject.transform.root;
		}
		// Apply damage
		if (RootObject.GetComponent<Status>())
		{
			// Random.Range with int arguments excludes the upper bound, so the last argument is 0
			// or 1.
			RootObject.GetComponent<Status>().ApplyDamage(bullet.Damage, bullet.transform.forward * bullet.HitForce, Random.Range(0, 2));
		}
		
		AddAudio(hit.point);
		
		
		// Base class call
		base.OnHit(hit, bullet);
		
		print(this.gameObject.tag);
		
		// This component can sit on a child collider; each tag forwards to the Hit_Body on the
		// root, which holds the counter and the dead flag.
		if(this.gameObject.tag == "EnemyHead")
		{
			gameObject.transform.root.gameObject.GetComponent<Hit_Body>().HeadShot();
		} else if(this.gameObject.tag == "EnemySingleHit")
		{
			gameObject.transform.root.gameObject.GetComponent<Hit_Body>().SingleHitDeath();
		}
		else if(this.gameObject.tag == "ActionCamCollider")
		{
			gameObject.transform.root.gameObject.GetComponent<Hit_Body>().SingleHitDeath();
		}
		else if(this.gameObject.tag == "Enemy")
		{
			gameObject.transform.root.gameObject.GetComponent<Hit_Body>().ApplyDamage();
		}
		else if (this.gameObject.tag == "Dog")
		{
			gameObject.transform.root.gameObject.GetComponent<Hit_Body>().ApplyDamage();
		}
	}
	/// <summary>
	/// Gate that allowHitTrue reopens 0.2 seconds after a counted hit, so rapid hits inside that
	/// window do not lower hitCounter.
	/// </summary>
	bool allowHit = true;
	
	public void ApplyDamage()
	{
		print("InSide body hit of : " + gameObject.name);
		if(!gameObject.GetComponent<Hit_Body>().thisOneDead)
		{
			// An object named Dog dies on the first call regardless of hitCounter, with no voice
			// line, animation choice or collider change.
			if(gameObject.name == "Dog")
			{
				deadBody = Instantiate(deadBodyPrefab, gameObject.transform.root.transform.position, gameObject.transform.root.transform.rotation) as GameObject;
				deadBody.transform.localScale = myScale;
				
				gameObject.GetComponent<Hit_Body>().thisOneDead = true;
				print("camera active hona chahye!");
				Destroy(transform.root.gameObject);
			}
			else
			{
				if(allowHit)
				{
					allowHit = false;
					hitCounter--;
					Invoke("allowHitTrue", 0.2f);
					GetComponent<Animation>().Play("HitFromFront", PlayMode.StopAll);
				}
				// Checked even when the gate is closed, so a hit inside the 0.2 second window
				// still kills if the counter has already reached zero.
				if(hitCounter <= 0)
				{
					if(PlayerPrefs.GetString("SoundOn") == "True" && GameController.PlayerHealth>20)
					{
						AudioSource.PlayClipAtPoint(VPs[TempRandom],GameObject.Find("Player").transform.position);
						TempRandom++;
						TempRandom %= VPs.Length;
					}
					if(GameObject.Find("ActionCamera"))
					{
						ActionCameraFound = true;
					}
					
					// The index is written on the prefab before Instantiate, so the corpse spawned
					// below is cloned with it: sitting fire gives 2, standing fire with fewer than
					// two EnemyRoot objects gives 3, an action camera gives GameController's
					// value, and otherwise it is 0 or 1.
					if(deadBodyPrefab.GetComponent<RandomDeathAnims>())
					{
						if(GetComponent<Animation>().IsPlaying("SittingFireLoop"))
						{
							deadBodyPrefab.GetComponent<RandomDeathAnims>().AnimationofIndex = 2;
						} else if(GetComponent<Animation>().IsPlaying("StandingFireLoop") && GameObject.FindGameObjectsWithTag("EnemyRoot").Length < 2)
						{
							deadBodyPrefab.GetComponent<RandomDeathAnims>().AnimationofIndex = 3;
						} else if(ActionCameraFound)
						{
							deadBodyPrefab.GetComponent<RandomDeathAnims>().AnimationofIndex = GameController.actionCameraAnimation;
						} else {
							deadBodyPrefab.GetComponent<RandomDeathAnims>().AnimationofIndex = Random.Range(0, 2);
						}
					}
					
					// Destroy only takes effect at the end of the frame, so the colliders are
					// turned off now to stop further hits reaching this enemy in the meantime.
					CollidersAll = GetComponentsInChildren<Collider>();
					foreach(Collider colliderThis in CollidersAll)
					{
						colliderThis.enabled = false;
					}
					
					
					
					deadBody = Instantiate(deadBodyPrefab, gameObject.transform.root.transform.position, gameObject.transform.root.transform.rotation) as GameObject;
					deadBody.transform.localScale = myScale;
					
					gameObject.GetComponent<Hit_Body>().thisOneDead = true;
					print("camera active hona chahye!");
					Destroy(transform.root.gameObject);
				}
			}
		}
	}
	
	public void HeadShot()
	{
		if(GameObject.Find("ActionCamera"))
		{
			ActionCameraFound = true;
		}
		if(PlayerPrefs.GetString("SoundOn") == "True" && GameController.PlayerHealth>20)
		{
			AudioSource.PlayClipAtPoint(VPs[TempRandom],GameObject.Find("Player").transform.position);
			TempRandom++;
			TempRandom %= VPs.Length;
		}
		if(deadBodyPrefab.GetComponent<RandomDeathAnims>())
		{
			if(GetComponent<Animation>().IsPlaying("SittingFireLoop"))
			{
				deadBodyPrefab.GetComponent<RandomDeathAnims>().AnimationofIndex = 2;
			} else if(GetComponent<Animation>().IsPlaying("StandingFireLoop") && GameObject.FindGameObjectsWithTag("EnemyRoot").Length < 2)
			{
				deadBodyPrefab.GetComponent<RandomDeathAnims>().AnimationofIndex = 3;
			} else if(ActionCameraFound)
			{
				deadBodyPrefab.GetComponent<RandomDeathAnims>().AnimationofIndex = GameController.actionCameraAnimation;
			} else {
				deadBodyPrefab.GetComponent<RandomDeathAnims>().AnimationofIndex = Random.Range(0, 2);
			}
		}
		CollidersAll = GetComponentsInChildren<Collider>();
		foreach(Collider colliderThis in CollidersAll)
		{
			colliderThis.enabled = false;
		}
		
		
		
		deadBody = Instantiate(deadBodyPrefab, gameObject.transform.root.transform.position, gameObject.transform.root.transform.rotation) as GameObject;
		deadBody.transform.localScale = myScale;
		// The headshot canvas is spawned only when one is assigned, at the position stored on that
		// prefab.
		if(HeadShotCanvas)
		{
			Instantiate(HeadShotCanvas, HeadShotCanvas.transform.position, HeadShotCanvas.transform.rotation);
		}
		
		gameObject.GetComponent<Hit_Body>().thisOneDead = true;
		// Time.timeScale is global, so this resets the speed of the whole game, not only this
		// enemy.
		Time.timeScale = 1f;
		Destroy(transform.root.gameObject);
	}
	
	public void SingleHitDeath()
	{
		if(PlayerPrefs.GetString("SoundOn") == "True" && GameController.PlayerHealth>20)
		{
			AudioSource.PlayClipAtPoint(VPs[TempRandom],GameObject.Find("Player").transform.position);
			TempRandom++;
			TempRandom %= VPs.Length;
		}
		if(GameObject.Find("ActionCamera"))
		{
			ActionCameraFound = true;
		}
		if(deadBodyPrefab.GetComponent<RandomDeathAnims>())
		{
			if(GetComponent<Animation>().IsPlaying("SittingFireLoop"))
			{
				deadBodyPrefab.GetComponent<RandomDeathAnims>().AnimationofIndex = 2;
			} else if(GetComponent<Animation>().IsPlaying("StandingFireLoop") && GameObject.FindGameObjectsWithTag("EnemyRoot").Length < 2)
			{
				deadBodyPrefab.GetComponent<RandomDeathAnims>().AnimationofIndex = 3;
			} else if(ActionCameraFound)
			{
				deadBodyPrefab.GetComponent<RandomDeathAnims>().AnimationofIndex = GameController.actionCameraAnimation;
			} else {
				deadBodyPrefab.GetComponent<RandomDeathAnims>().AnimationofIndex = Random.Range(0, 2);
			}
		}
		CollidersAll = GetComponentsInChildren<Collider>();
		foreach(Collider colliderThis in CollidersAll)
		{
			colliderThis.enabled = false;
		}
		
		
		
		deadBody = Instantiate(deadBodyPrefab, gameObject.transform.root.transform.position, gameObject.transform.root.transform.rotation) as GameObject;
		deadBody.transform.localScale = myScale;
		
		gameObject.GetComponent<Hit_Body>().thisOneDead = true;
		Time.timeScale = 1f;
		Destroy(transform.root.gameObject);
	}
	
	/// <summary>
	/// Spawns a corpse with no voice line, animation choice or collider change, and sets the global
	/// physics step to 0.02 seconds.
	/// </summary>
	public void CivilianHit()
	{
		deadBody = Instantiate(deadBodyPrefab, gameObject.transform.root.transform.position, gameObject.transform.root.transform.rotation) as GameObject;
		deadBody.transform.localScale = myScale;
		
		gameObject.GetComponent<Hit_Body>().thisOneDead = true;
		Time.fixedDeltaTime = 0.02f;
		Destroy(transform.root.gameObject);
	}
	
	/// <summary>
	/// Removes the whole root without leaving a corpse.
	/// </summary>
	public void Blast()
	{
		Destroy(transform.root.gameObject);
	}
	
	public void HeliHit()
	{
		// Here the voice line needs health above 30, against 20 in the other paths; no death
		// animation is chosen and the colliders stay on.
		if(PlayerPrefs.GetString("SoundOn") == "True" && GameController.PlayerHealth>30)
		{
			AudioSource.PlayClipAtPoint(VPs[TempRandom],GameObject.Find("Player").transform.position);
			TempRandom++;
			TempRandom %= VPs.Length;
		}
		
		deadBody = Instantiate(deadBodyPrefab, gameObject.transform.root.transform.position, gameObject.transform.root.transform.rotation) as GameObject;
		deadBody.transform.localScale = myScale;
		
		Destroy(transform.root.gameObject);
	}
	
	/// <summary>
	/// Called through Invoke from ApplyDamage to reopen the hit gate.
	/// </summary>
	void allowHitTrue()
	{
		allowHit = true;
	}
	
}
