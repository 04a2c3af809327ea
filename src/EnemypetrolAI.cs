/*
 * Runs an enemy soldier on a NavMeshAgent with legacy Animation clips. Before the player's first
 * shot, it patrols AllDestinations, either at random or in order, and plays a random idle clip at
 * each stop. After FPSInputController.firstFire, a 0.75 s delayed ActivationForFire switches it to
 * combat. Static enemies turn and fire in place, while mobile ones run to firePos, face the player
 * and fire, with an optional sit/stand timing cycle. Firing toggles the FiringScript component,
 * and sound and damage are triggered through delayed Invoke calls. Playing "HitFromFront" blocks
 * every clip change.
 */
using UnityEngine;

public class EnemypetrolAI : MonoBehaviour 
{
	public Transform[] AllDestinations;
	NavMeshAgent navAgent;
	Transform currentDest;
	bool getInDestSelection;
	bool getInDestSelectionSequential;

	public AnimationClip[] StaticAnimations;
	public AnimationClip runAnim;
	public AnimationClip walkAnim;
	public AnimationClip fireAnim;

	public float patrolspeed = 1.5f;
	public float patrolPointDist = 3.0f;
	public int patrolPointLeastDelay;
	public int patrolPointMostDelay;
	public float runningSpeed = 4.0f;

	public bool playerDead;
	private int myHealth;

	private int index;
	private GameObject target;
	private bool doTurn;
	public GameObject firePos;
	public bool isStaticEnemy;

	private float myTimer;
	public bool isLinearPathPatrol;
	private int nextPoint;
	public bool isSitStandEnemy;
	public AnimationClip SittingLookingAround;

	public GameObject healthDecreaserGO;
	public AudioClip fireSound;

	public GameObject myFireEffect;

	bool ActivateForFire;

	bool startFireAudioLoop = true;

	public FiringScript myFireScript;

	void Start () 
	{
		playerDead = false;
		myHealth = 3;

		if(isStaticEnemy == false && isLinearPathPatrol == false)
		{
			// Random patrol picks its first destination through Invoke, so currentDest is set
			// after this method returns rather than during Start.
			Invoke("SelectFirstDest", 0);
		}
		navAgent = gameObject.GetComponent<NavMeshAgent>();
		navAgent.speed = patrolspeed;
		index = 0;
		doTurn = false;
		myTimer = 0;

		if(isLinearPathPatrol == true)
		{
			// Linear patrol sets waypoint 0 immediately and advances nextPoint to 1.
			SequentialPatrol();
		}

		// Random.Range(0, 2) returns 0 or 1, so each enemy walks at 0.9x or 1.1x speed with equal
		// odds.
		if(Random.Range(0, 2) == 0)
		{
			GetComponent<Animation>()[walkAnim.name].speed = 0.9f;
		}
		
		else
		{
			GetComponent<Animation>()[walkAnim.name].speed = 1.1f;
		}

		ActivateForFire = false;

		GetComponent<Animation>()[fireAnim.name].speed = 0.7f;
		GetComponent<Animation>()[SittingLookingAround.name].speed = 0.4f;

		myFireScript = gameObject.GetComponent<FiringScript>();

	}

	/// <summary>
	/// OnEnable runs again whenever the component is re-enabled, for example by an AI switcher. The
	/// stopping distance equals patrolPointDist, so the agent halts at the same radius the arrival
	/// checks use.
	/// </summary>
	void OnEnable()
	{
		if(isLinearPathPatrol == false)
		{
			Invoke("SelectFirstDest", 0);
		}
		navAgent = gameObject.GetComponent<NavMeshAgent>();
		navAgent.speed = patrolspeed;
		navAgent.stoppingDistance = patrolPointDist;
		myFireScript = gameObject.GetComponent<FiringScript>();
	}

	void Update () 
	{

		// Until ActivationForFire runs 0.75 s later, ActivateForFire stays false, so every frame
		// in that window schedules another call; each one just sets the flag again.
		if(FPSInputController.firstFire == false)
		{
			ActivateForFire = false;
		}
		else if(FPSInputController.firstFire == true && ActivateForFire == false)
		{
			Invoke("ActivationForFire", 0.75f);
		}

		// The player is looked up by name each frame; target is used only for turning while doTurn
		// is true.
		target = GameObject.Find("Player");

		if(doTurn == true)
		{
			// Slerp with factor deltaTime * 6 eases toward the player. The next line keeps only
			// yaw, so the body stays upright.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), Time.deltaTime * 6);
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		}
 

		if(ActivateForFire == false && isStaticEnemy == false)
		{

			if(isLinearPathPatrol == false)
			{
				// getInDestSelection makes each arrival trigger one pause and one delayed
				// reselection. Integer Random.Range excludes the maximum, so least 2 and most 5
				// give a 2, 3 or 4 second wait.
				if((Vector3.Distance (transform.position, currentDest.position) <= patrolPointDist) && getInDestSelection == true)
				{
					Invoke("SelectFirstDest", Random.Range(patrolPointLeastDelay, patrolPointMostDelay));
					getInDestSelection = false;

					// Playing the Random StaticAnimations
					var StaticAnimationsIndex = Random.Range(0, StaticAnimations.Length);
					// StaticAnimations must be non-empty; the index runs from 0 to Length - 1.
					navAgent.Stop(true);
					GetComponent<Animation>().CrossFade(StaticAnimations[StaticAnimationsIndex].name, 0.2f, PlayMode.StopAll);
				}
				else if(Vector3.Distance(transform.position, currentDest.position) > patrolPointDist)
				{
					// Between arrival and the delayed reselection, the enemy is still within range
					// and the flag is cleared, so neither branch runs and the idle clip keeps
					// playing.
					navAgent.Resume();
					navAgent.speed = patrolspeed;
					navAgent.destination = currentDest.position;

					if(GetComponent<Animation>().IsPlaying("HitFromFront") == false)
					{
						GetComponent<Animation>().CrossFade(walkAnim.name, 0.2f, PlayMode.StopAll);
					}

					doTurn = false;
				}
			}

			else
			{
				// Once every waypoint has been used, SequentialPatrol no longer changes
				// currentDest, so the enemy stays idle at the last point.
				if((Vector3.Distance (transform.position, currentDest.position) <= patrolPointDist) && getInDestSelectionSequential == true)
				{
					Invoke("SequentialPatrol", Random.Range(patrolPointLeastDelay, patrolPointMostDelay));
					getInDestSelectionSequential = false;
					
					// Playing the Random StaticAnimations
					var StaticAnimationsIndex = Random.Range(0, StaticAnimations.Length);
					navAgent.Stop(true);
					GetComponent<Animation>().CrossFade(StaticAnimations[StaticAnimationsIndex].name, 0.01f, PlayMode.StopAll);
				}
				else if(Vector3.Distance(transform.position, currentDest.position) > patrolPointDist)
				{
					navAgent.Resume();
					navAgent.speed = patrolspeed;
					navAgent.destination = currentDest.position;
					
					if(GetComponent<Animation>().IsPlaying("HitFromFront") == false)
					{
						GetComponent<Animation>().CrossFade(walkAnim.name, 0.2f, PlayMode.StopAll);
					}
					
					doTurn = false;
				}
			}

			// Firing stays off for the whole patrol phase.
			myFireScript.enabled = false;

		}

		else if(isStaticEnemy == true && ActivateForFire == true)
		{
			// A static enemy in combat turns toward the player and fires. CallFireSound throttles
			// the per-frame sound requests, and damage starts 5 s after the first frame here.
			doTurn = true;
			Invoke("CallFireSound", 0.2f);
			if(GetComponent<Animation>().IsPlaying("HitFromFront") == false)
				{
					GetComponent<Animation>().CrossFade(fireAnim.name, 0.2f, PlayMode.StopAll);
				}

			if(healthDecreaserGO)
			{
				Invoke("ActivateHealthDecreaser", 5);
			}
			myFireScript.enabled = true;
		}

		else if(isStaticEnemy == false)
		{
			// A mobile enemy in combat runs to firePos at runningSpeed with the run clip slowed to
			// 0.85x.
			navAgent.Resume();
			navAgent.speed = runningSpeed;
			GetComponent<Animation>()[runAnim.name].speed = 0.85f;
			
			if(GetComponent<Animation>().IsPlaying("HitFromFront") == false)
			{
				GetComponent<Animation>().CrossFade(runAnim.name, 0.2f, PlayMode.StopAll);
			}
			
			navAgent.destination = firePos.transform.position;
			
			// On reaching firePos, the enemy stops and faces the player, and myTimer counts the
			// time spent there for the sit/stand cycle.
			if(Vector3.Distance (transform.position, firePos.transform.position) <= patrolPointDist)
			{

				navAgent.Stop(true);
				doTurn = true;

				myTimer += Time.deltaTime;

			if(gameObject.transform.gameObject.name == "SitStandEnemy" || isSitStandEnemy == true)
			{
					// The cycle lasts about 6 s. It looks around until 4.4 s, fires from 4.4 s to
					// 6 s, and then the timer resets. For example, at 5.0 s it is in the firing
					// phase; at 6.02 s the else branch sets the timer to 0 and the cycle restarts.
					// A value of exactly 0 or 4.4 also falls to the reset branch.
					if(myTimer > 0 && myTimer < 4.4)
					{
						GetComponent<Animation>()[SittingLookingAround.name].speed = 0.5f;
						GetComponent<Animation>().CrossFade(SittingLookingAround.name, 0.2f, PlayMode.StopAll);
						
						if(SittingLookingAround)
					{
					
							// When the assigned looking-around clip has a different name, the
							// sitting phase also fires.
							if(SittingLookingAround.name != "SittingLookingAround")
							{
								Invoke("CallFireSound", 0.2f);
								if(GetComponent<Animation>().IsPlaying("HitFromFront") == false)
								{
									myFireScript.enabled = true;
								}
								
								else
								{
									myFireScript.enabled = false;
								}
							}
							else
							{
								myFireScript.enabled = false;
							}
					}

					}

					else if(myTimer > 4.4 && myTimer < 6)
					{
						// The damage object is switched on from the next Invoke pass throughout
						// this firing window.
						if(GetComponent<Animation>().IsPlaying("HitFromFront") == false)
						{
							GetComponent<Animation>().CrossFade(fireAnim.name, 0.2f, PlayMode.StopAll);

							myFireScript.enabled = true;
						}	
						
						else
						{
							myFireScript.enabled = false;
						}
						
						if(healthDecreaserGO)
						{
							Invoke("ActivateHealthDecreaser", 0);
						}

						Invoke("CallFireSound", 0.2f);

					}
					else
					{
						myTimer = 0;
						myFireScript.enabled = false;

					}

			}
			else
			{


				if(GetComponent<Animation>().IsPlaying("HitFromFront") == false)
				{
					GetComponent<Animation>().CrossFade(fireAnim.name, 0.2f, PlayMode.StopAll);
					myFireScript.enabled = true;
				}	
				
				else
				{
					myFireScript.enabled = false;
				}

				Invoke("CallFireSound", 0.2f);

			}
			}
			
			else
			{
				// While still travelling to firePos, the enemy neither turns nor fires.
				doTurn = false;

				myFireScript.enabled = false;
				
				
			}
		}
		else if(isStaticEnemy == true && ActivateForFire == false)
		{
			// A static enemy waiting for activation holds its fire.
			myFireScript.enabled = false;
		}
	}
	
	/// <summary>
	/// If firePos carries its own NavMeshAgent, that agent is disabled and firePos is detached.
	/// firePos then stays at its current world position and no longer moves with its parent.
	/// </summary>
	void ActivationForFire()
	{
		ActivateForFire = true;

		if(firePos)
		{
			if(firePos.GetComponent<NavMeshAgent>())
			{
				firePos.GetComponent<NavMeshAgent>().enabled = false;
				firePos.transform.parent = null;
			}
		}
	}

	/// <summary>
	/// Picks uniformly from AllDestinations. An empty array leaves currentDest unchanged and does
	/// not arm the arrival check.
	/// </summary>
	void SelectFirstDest()
	{
		if(AllDestinations.Length > 0)
		{
			currentDest = AllDestinations[Random.Range(0, AllDestinations.Length)];
			getInDestSelection = true;
		}
	}

	/// <summary>
	/// Uses waypoints in array order and arms the arrival check for each one.
	/// </summary>
	void SequentialPatrol()
	{
		if(nextPoint < AllDestinations.Length)
		{
			currentDest = AllDestinations[nextPoint];

			nextPoint++;

			getInDestSelectionSequential = true;
		}
	}

	/// <summary>
	/// Turns on firing together with the damage object.
	/// </summary>
	void ActivateHealthDecreaser()
	{	
		myFireScript.enabled = true;

		if(healthDecreaserGO)
		{
			healthDecreaserGO.SetActive(true);
		}

	}
	
	/// <summary>
	/// After a shot plays, later calls are ignored until fireSound.length + 0.8 s have passed, so a
	/// 1.5 s clip plays at most once every 2.3 s. The gate resets even when sound is off.
	/// </summary>
	void CallFireSound()
	{
		if(startFireAudioLoop)
		{
			if(PlayerPrefs.GetString("SoundOn")=="True")
			{
				GetComponent<AudioSource>().PlayOneShot(fireSound, 2);
			}
			startFireAudioLoop=false;
			Invoke("startFireAudioLoopTrue",fireSound.length+0.8f);
		}
	}

	void startFireAudioLoopTrue()
	{
		startFireAudioLoop = true;
	}

}
