/*
 * Moves this character with a NavMeshAgent through patrolPoints in order, stopping at each point
 * to play a random clip from StaticAnimations. It keeps doing so until
 * FPSInputController.firstFire becomes true. 0.75 s later it switches to running through
 * runningPoints. If it comes within stopDistance of the last patrol point or the last running
 * point, it stops, starts the vehicle's hoMove at speed 4, drops itself far below the scene, and 5
 * s later ObjectiveFailed ends the mission. Update and the Invoke-driven SequentialPatrol share
 * currentDest and getInDestSelectionSequential to hand each new target over.
 */
using UnityEngine;

public class Level2ObjectiveAI : MonoBehaviour {

	public bool isStatic;
	private NavMeshAgent navAgent;

	public float patrolspeed; 
	public float runningSpeed;
	public AnimationClip walkAnim;
	public AnimationClip runAnim;
	public GameObject[] patrolPoints;
	public GameObject[] runningPoints;
	private int PatrolIndex;
	private int RunIndex;
	
	public float stopDistance;
	
	/// <summary>
	/// Set only by ActivationForRun and cleared on any frame where firstFire is false; it picks
	/// which half of Update runs.
	/// </summary>
	private bool ActivateToRun = false;
	public float stayAtPatrolPointTime;
	private Transform currentDest;
	/// <summary>
	/// True while the character heads for currentDest; cleared on arrival so the arrival block runs
	/// once per point, and set again by SequentialPatrol.
	/// </summary>
	private bool getInDestSelectionSequential = false;
	public float waitForNextPoint = 3.0f;
	
	public float movementRate = 10.0f;
	private bool findNextPoint = true;
	
	public AnimationClip[] StaticAnimations;
	public GameObject vehicle;
	
	public GameObject CanvasFailedReason;
	public UnityEngine.UI.Text objectiveFailReasonText;
	
	bool comeInGUI = false;

	void Start () {

		navAgent = gameObject.GetComponent<NavMeshAgent>();
		navAgent.speed = patrolspeed;
		navAgent.stoppingDistance = stopDistance;
		// PatrolIndex is still 0 here, so patrolPoints needs at least one entry;
		// SelectFirstPatrolDest then sets the same point as currentDest.
		navAgent.destination = patrolPoints[PatrolIndex].transform.position;
		SelectFirstPatrolDest();

		GetComponent<Animation>()[runAnim.name].speed = 2.0f;
	
	}
	
	void Update () {

		// During the 0.75 s delay, Invoke is scheduled again on every frame; each call only sets
		// the same flag to true.
		if(FPSInputController.firstFire == false)
		{
			ActivateToRun = false;
		}
		else if(FPSInputController.firstFire == true && ActivateToRun ==false)
		{
			Invoke("ActivationForRun", 0.75f);
		}
	
		
		if(!ActivateToRun && !isStatic)
		{
			// While it waits at a point, the distance stays within stopDistance and the flag is
			// false, so neither branch runs and the agent stays stopped.
			if(Vector3.Distance(transform.position, currentDest.position) <= stopDistance && getInDestSelectionSequential)
			{
				Invoke("SequentialPatrol", waitForNextPoint);
				getInDestSelectionSequential = false;

				// StaticAnimations needs at least one clip, because the int form of
				// Random.Range(0, n) returns 0 to n-1.
				int randAnimIndex = Random.Range(0, StaticAnimations.Length);
				navAgent.Stop(true);
				GetComponent<Animation>().CrossFade(StaticAnimations[randAnimIndex].name, 0.01f, PlayMode.StopAll);

			}
			
			else if(navAgent.enabled && Vector3.Distance(transform.position, currentDest.position) > stopDistance)
			{
	
				navAgent.Resume();
				navAgent.speed = patrolspeed;
				navAgent.destination = currentDest.position;

				// The walk cross-fade is held back while HitFromFront plays, so the hit reaction
				// is not cut off.
				if(!GetComponent<Animation>().IsPlaying("HitFromFront"))
				{
					GetComponent<Animation>().CrossFade(walkAnim.name, 0.2f, PlayMode.StopAll);
				}
			}

			if(Vector3.Distance(transform.position, patrolPoints[patrolPoints.Length-1].transform.position) < stopDistance)
			{
				navAgent.Stop(true);
				navAgent.enabled = false;
				vehicle.GetComponent<hoMove>().enabled = true;
				vehicle.GetComponent<hoMove>().isStopAtFifthPoint = false;
				vehicle.GetComponent<hoMove>().ChangeSpeed(4);
				
				// The drop to y -10000 also puts the character out of range of the last point, so
				// this block does not run on later frames.
				transform.position = new Vector3(transform.position.x, -10000f, transform.position.z);
				Invoke("ObjectiveFailed", 5f);

			}
		}


		else if(ActivateToRun == true)
		{

			if(navAgent.enabled == true)
			{
				navAgent.destination	= runningPoints[RunIndex].transform.position;
				navAgent.Resume();
			}

			GetComponent<Animation>().CrossFade(runAnim.name, 0.01f, PlayMode.StopAll);
			navAgent.speed = runningSpeed;
			
			// Advances and wraps the running route. With 3 points, reaching point 2 sets RunIndex
			// back to 0, but the end check below also sees point 2 in range.
			if(Vector3.Distance(transform.position, runningPoints[RunIndex].transform.position) <= stopDistance)
			{
				navAgent.Resume();
				navAgent.speed = runningSpeed;
				RunIndex = RunIndex + 1;
				
				if(RunIndex == runningPoints.Length)
				{
					RunIndex = 0;
				}
				
				navAgent.destination = runningPoints[RunIndex].transform.position;
			}
			
			if(Vector3.Distance(transform.position, runningPoints[runningPoints.Length-1].transform.position) < stopDistance)
			{
				navAgent.Stop(true);
				navAgent.enabled = false;
				
				vehicle.GetComponent<hoMove>().enabled = true;
				vehicle.GetComponent<hoMove>().isStopAtFifthPoint = false;
				vehicle.GetComponent<hoMove>().ChangeSpeed(4);
			
				
				transform.position = new Vector3(transform.position.x, -10000f, transform.position.z);
				Invoke("ObjectiveFailed", 5f);
			}
			
		}
	
	}
	
	void ObjectiveFailed()
	{
		GameController.isGameOver = true;
		GameController.isMissionFailedUnKilled = true;
		CanvasFailedReason.SetActive(true);
		
		// Only English and Chinese set the text; any other m_Language value leaves the label
		// unchanged.
		if(PlayerPrefs.GetString("m_Language", "English").ToString() =="English")
		{
			objectiveFailReasonText.text = "Agent S has delivered the package !";
		}
		
		else if(PlayerPrefs.GetString("m_Language", "English").ToString() =="Chinese")
		{
			objectiveFailReasonText.text = "代理已交付的包！";
		}
		
		GameObject.Find("GameController").GetComponent<GameController>().MissionFailed();
	}
	
	void FindNextPointTrue()
	{
		findNextPoint = true;
	}
	
	void ActivationForRun()
	{
		ActivateToRun = true;
	}

	void SelectFirstPatrolDest()
	{
		if(patrolPoints.Length > 0)
		{
			currentDest = patrolPoints[0].transform;
			// The next pick starts at point 1, so with 3 points the order is 0, 1, 2. Reaching
			// point 2 meets the end check in Update before the wrap back to 0 matters.
			PatrolIndex = 1;
			getInDestSelectionSequential = true;	
		}
	}
	
	void SequentialPatrol()
	{
		if(PatrolIndex < patrolPoints.Length)
		{
			currentDest = patrolPoints[PatrolIndex].transform;
			PatrolIndex++;
		
			if(PatrolIndex == patrolPoints.Length)
			{
				PatrolIndex = 0;
			}
			
			getInDestSelectionSequential = true;	
		}
	}
	
	/// <summary>
	/// Steps through runningPoints without wrapping; once RunIndex equals the length, it changes
	/// nothing.
	/// </summary>
	void SequentialRun()
	{
		if(RunIndex < runningPoints.Length)
		{
			currentDest = runningPoints[RunIndex].transform;
			RunIndex++;
			
			getInDestSelectionSequential = true;	
		}
	}
	
}
