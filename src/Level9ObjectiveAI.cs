/*
 * Drives an objective character that walks along runningPoints at patrol speed and switches to
 * runningSpeed after the player's first shot. On reaching the last running point it leaves the
 * navigation mesh, starts the helicopter flight and ends the mission. Run mode follows the static
 * FPSInputController.firstFire after a 0.75 second delay set by ActivationForRun. Before the shot,
 * SequentialRun picks each next point after waitForNextPoint seconds; after the shot, Update
 * advances RunIndex itself. Both modes share RunIndex, so running picks up from the point the walk
 * had reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level9ObjectiveAI : MonoBehaviour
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
	private Transform currentDest;
	private bool findNextPoint = true;
	private bool getInDestSelectionSequential;
	public AnimationClip[] StaticAnimations;
	public GameObject Heli;
	public GameObject CanvasFailedReason;
	public Text objectiveFailReasonText;
	void Start()
	{
		navAgent = this.gameObject.GetComponent<NavMeshAgent>();
		// Speed stays 0 until Update sets patrolspeed or runningSpeed.
		navAgent.speed = 0;
		navAgent.stoppingDistance = stopDistance;
		navAgent.destination = runningPoints[RunIndex].transform.position;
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
			Invoke("ActivationForRun",0.75f);
		}
		if(!ActivateToRun && !isStatic)
		{
			if(Vector3.Distance(transform.position, currentDest.position) <= stopDistance && getInDestSelectionSequential)
			{
				// SequentialRun takes runningPoints[RunIndex] and then increments the index. For
				// example, currentDest starts at point 0 with RunIndex 0, so the first call
				// selects point 0 again and sets RunIndex to 1. The character is already there, so
				// after another wait point 1 is chosen.
				Invoke("SequentialRun", waitForNextPoint);
				getInDestSelectionSequential = false;
			}
			if(navAgent.enabled && Vector3.Distance(transform.position, currentDest.position) > stopDistance)
			{
				navAgent.Resume();
				navAgent.speed = patrolspeed;
				navAgent.destination = currentDest.position;
				if(!GetComponent<Animation>().IsPlaying("HitFromFront"))
				{
					GetComponent<Animation>().CrossFade(walkAnim.name, 0.2f, PlayMode.StopAll);
				}
			}
			// This is the same exit as in run mode, so the escape also happens if the walk reaches
			// the last running point before any shot.
			if(navAgent.enabled && Vector3.Distance(transform.position,runningPoints[runningPoints.Length-1].transform.position) < stopDistance)
			{
				navAgent.Stop(true);
				navAgent.enabled = false;
				Invoke("FlyHeli",2.0f);
				// Puts the character at a fixed height. The helicopter starts 2 seconds later, and
				// the failure follows 7 seconds after this frame.
				transform.position = new Vector3(transform.position.x,128.78f,transform.position.z);
				Invoke("ObjectiveFailed",7.0f);
			}
		}
		else if(ActivateToRun)
		{
			if(navAgent.enabled)
			{
				// SequentialRun can leave RunIndex equal to the array length, and clamping it to
				// the last index keeps the array access in range. With four points, 4 becomes 3.
				if(RunIndex == runningPoints.Length)
				{
					RunIndex = runningPoints.Length-1;
				}
				navAgent.destination = runningPoints[RunIndex].transform.position; 
				navAgent.Resume();
			}
			GetComponent<Animation>().CrossFade(runAnim.name, 0.01f, PlayMode.StopAll);
			navAgent.speed = runningSpeed;
			if(navAgent.enabled && Vector3.Distance(transform.position, runningPoints[RunIndex].transform.position) <= stopDistance)
			{
				navAgent.Resume();
				navAgent.speed = runningSpeed;
				RunIndex++;
				// The index stays on the last point instead of wrapping, so the character keeps
				// heading there and the exit branch below fires.
				if(RunIndex == runningPoints.Length)
				{
					RunIndex = runningPoints.Length-1;
				}
				navAgent.destination = runningPoints[RunIndex].transform.position; 
			}
			if(navAgent.enabled && Vector3.Distance(transform.position,runningPoints[runningPoints.Length-1].transform.position) < stopDistance)
			{
				navAgent.Stop(true);
				navAgent.enabled = false;
				Invoke("FlyHeli",2.0f);
				transform.position = new Vector3(transform.position.x,128.78f,transform.position.z);
				Invoke("ObjectiveFailed",7.0f);
				
			}
		}
	}
	void FlyHeli()
	{
		// Enabling Level9HelicopterFlyingAI starts its flight through its flyingPoints.
		Heli.GetComponent<Level9HelicopterFlyingAI>().enabled = true;
	}
	void ObjectiveFailed()
	{
		GameController.isGameOver = true;
		GameController.isMissionFailedUnKilled = true;
		CanvasFailedReason.SetActive(true);
		// Only the English and Chinese settings set the reason text. Any other stored language
		// leaves the text as it is.
		if(PlayerPrefs.GetString("m_Language","English").ToString() == "English")
			objectiveFailReasonText.text = "Secret agent got the package and flied away!";
		else if(PlayerPrefs.GetString("m_Language","English").ToString() == "Chinese")
			objectiveFailReasonText.text = "秘密特工得到了包，飞走了！";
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
		if(runningPoints.Length > 0)
		{
			// The first destination is a running point.
			currentDest = runningPoints[0].transform;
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
		// Does nothing once RunIndex reaches the length. getInDestSelectionSequential then stays
		// false, so no further point is scheduled.
		if(RunIndex < runningPoints.Length)
		{
			currentDest = runningPoints[RunIndex].transform;
			RunIndex++;
			getInDestSelectionSequential = true;
		}
	}

}
