/*
 * Drives an objective character that walks a patrol loop until the player's first shot, then runs
 * through a chain of running points and escapes on a vehicle. Update switches between the two
 * modes through ActivateToRun, which follows the static FPSInputController.firstFire after a 0.75
 * second delay set by ActivationForRun. In patrol mode, reaching currentDest pauses the character
 * on a random idle clip and schedules SequentialPatrol to pick the next point. Reaching the last
 * running point hands the character to the vehicle and schedules ObjectiveFailed, which ends the
 * mission.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level8ObjectiveAI : MonoBehaviour
{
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
	private bool ActivateToRun;
	public float stayAtPatrolPointTime;
	public float waitForNextPoint = 3.0f;
	public float movementRate = 10.0f;
	/// <summary>
	/// Patrol target read by Update. It is set by SelectFirstPatrolDest and by SequentialPatrol.
	/// </summary>
	private Transform currentDest;
	private bool findNextPoint = true;
	/// <summary>
	/// Guards the arrival branch so SequentialPatrol is scheduled once per arrival. It is cleared
	/// on arrival and set again when a new destination is chosen.
	/// </summary>
	private bool getInDestSelectionSequential;
	public AnimationClip[] StaticAnimations;
	public GameObject vehicle;
	public GameObject CanvasFailedReason;
	public Text objectiveFailReasonText;
	void Start()
	{
		navAgent = this.gameObject.GetComponent<NavMeshAgent>();
		navAgent.speed = patrolspeed;
		navAgent.stoppingDistance = stopDistance;
		// Start first aims the agent at patrol point 0, then SelectFirstPatrolDest replaces
		// currentDest with a random patrol point. Both arrays must be non-empty.
		navAgent.destination = patrolPoints[PatrolIndex].transform.position;
		SelectFirstPatrolDest();
	}
	void Update()
	{
		if(!FPSInputController.firstFire)
		{
			ActivateToRun = false;
		}
		else if(FPSInputController.firstFire && !ActivateToRun)
		{
			// While firstFire is set and the delayed flag is not yet true, each frame schedules
			// another call. The first call to run switches the character to run mode.
			Invoke("ActivationForRun",0.75f);
		}
		if(!ActivateToRun && !isStatic)
		{
			if(Vector3.Distance(transform.position, currentDest.position) <= stopDistance && getInDestSelectionSequential)
			{
				Invoke("SequentialPatrol", waitForNextPoint);
				// Clearing the flag here stops later frames from scheduling more calls while the
				// character stands within stopDistance.
				getInDestSelectionSequential = false;
				int randAnimIndex = Random.Range(0,StaticAnimations.Length);
				navAgent.Stop(true);
				GetComponent<Animation>().CrossFade(StaticAnimations[randAnimIndex].name, 0.01f, PlayMode.StopAll);
			}
			if(Vector3.Distance(transform.position, currentDest.position) > stopDistance)
			{
				navAgent.Resume();
				navAgent.speed = patrolspeed;
				navAgent.destination = currentDest.position;
				// The walk clip is not crossfaded over a playing HitFromFront clip, so that
				// reaction finishes first.
				if(!GetComponent<Animation>().IsPlaying("HitFromFront"))
				{
					GetComponent<Animation>().CrossFade(walkAnim.name, 0.2f, PlayMode.StopAll);
				}
			}
		}
		else if(ActivateToRun)
		{
			if(navAgent.enabled)
			{
			navAgent.destination = runningPoints[RunIndex].transform.position; 
			navAgent.Resume();
			}
			GetComponent<Animation>().CrossFade(runAnim.name, 0.01f, PlayMode.StopAll);
			navAgent.speed = runningSpeed;
			if(Vector3.Distance(transform.position, runningPoints[RunIndex].transform.position) <= stopDistance)
			{
				navAgent.Resume();
				navAgent.speed = runningSpeed;
				// The index wraps. With three running points, arriving at index 2 makes it 3,
				// which resets to 0.
				RunIndex++;
				if(RunIndex == runningPoints.Length)
				{
					RunIndex = 0;
				}
				navAgent.destination = runningPoints[RunIndex].transform.position; 
			}
			// This check runs after the advance. On reaching the last point the index has already
			// wrapped and the destination has moved to point 0, yet this branch disables the agent
			// in the same frame. The navAgent.enabled test keeps it from running again once the
			// character rides the vehicle.
			if(navAgent.enabled && Vector3.Distance(transform.position,runningPoints[runningPoints.Length-1].transform.position) < stopDistance)
			{
				navAgent.Stop(true);
				navAgent.enabled = false;
				vehicle.GetComponent<hoMove>().enabled = true;
				transform.position = new Vector3(transform.position.x,132.53f,transform.position.z);
				// Parenting makes the character move with the vehicle, whose hoMove component was
				// just enabled.
				transform.parent = vehicle.transform;
				Invoke("ObjectiveFailed",10.0f);
			}
		}
	}
	void ObjectiveFailed()
	{
		GameController.isGameOver = true;
		GameController.isMissionFailedUnKilled = true;
		CanvasFailedReason.SetActive(true);
		// Only the English and Chinese settings set the reason text. Any other stored language
		// leaves the text unchanged.
		if(PlayerPrefs.GetString("m_Language","English").ToString() == "English")
			objectiveFailReasonText.text = "Terrorist leader has fled from the base !";
		else if(PlayerPrefs.GetString("m_Language","English").ToString() == "Chinese")
			objectiveFailReasonText.text = "恐怖组织头目已经从基础逃！";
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
			currentDest = patrolPoints[Random.Range(0,patrolPoints.Length)].transform;
			getInDestSelectionSequential = true;
		}
	}
	void SequentialPatrol()// select index wise destination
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
	void SequentialRun()// select index wise destination
	{
		if(RunIndex < runningPoints.Length)
		{
			currentDest = runningPoints[RunIndex].transform;
			RunIndex++;
			getInDestSelectionSequential = true;
		}
	}

}
