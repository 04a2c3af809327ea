/*
 * Moves this character along runningPoints with a NavMeshAgent, but only after
 * BinocAnimSkipBtn.skipClicked is true. It walks the route with a pause at each point until
 * FPSInputController.firstFire has been true for 0.75 s. After that it runs the rest at
 * runningSpeed. Reaching the last running point disables the agent and sets the character's height
 * to 128.78. Two seconds later FlyHeli enables the helicopter's level6HelicopterAI, and
 * ObjectiveFailed follows 5 s after that point when walking or 10 s when running.
 */
using UnityEngine;

public class Level6ObjectiveAI : MonoBehaviour {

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
	
	private bool ActivateToRun = false;
	public float stayAtPatrolPointTime;
	private Transform currentDest;
	private bool getInDestSelectionSequential = false;
	public float waitForNextPoint = 3.0f;
	
	public float movementRate = 10.0f;
	private bool findNextPoint = true;
	
	public AnimationClip[] StaticAnimations;

	public GameObject Heli;

	public GameObject CanvasFailedReason;
	public UnityEngine.UI.Text objectiveFailReasonText;


	void Start () 
	{
		navAgent = gameObject.GetComponent<NavMeshAgent>();
		// Speed 0 keeps the agent still on its first destination until Update applies patrolspeed.
		navAgent.speed = 0;
		navAgent.stoppingDistance = stopDistance;
		navAgent.destination = runningPoints[RunIndex].transform.position;
		SelectFirstPatrolDest();
	}
	
	void Update () 
	{

		// Nothing in Update runs before skipClicked, so the character does not move.
		if(BinocAnimSkipBtn.skipClicked == false)
		{
			return;
		}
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
			if(Vector3.Distance(transform.position, currentDest.position) <= stopDistance && getInDestSelectionSequential)
			{
				// Walking uses SequentialRun, not SequentialPatrol. Because RunIndex is still 0 on
				// the first call, point 0 is picked again, so with 3 points the targets go 0, 0,
				// 1, 2.
				Invoke("SequentialRun", waitForNextPoint);
				getInDestSelectionSequential = false;

			}
			
			else if(navAgent.enabled && Vector3.Distance(transform.position, currentDest.position) > stopDistance)
			{
	
				navAgent.Resume();
				navAgent.speed = patrolspeed;
				navAgent.destination = currentDest.position;

				if(!GetComponent<Animation>().IsPlaying("HitFromFront"))
				{
					GetComponent<Animation>().CrossFade(walkAnim.name, 0.2f, PlayMode.StopAll);
				}
			}


			// The enabled check makes this run once, because the block disables the agent, and the
			// new height alone may not move the character out of range.
			if(navAgent.enabled && Vector3.Distance(transform.position, runningPoints[runningPoints.Length-1].transform.position) < stopDistance)
			{
				navAgent.Stop(true);
				navAgent.enabled = false;
				Invoke("FlyHeli", 2f);
				
				transform.position = new Vector3(transform.position.x, 128.78f, transform.position.z);
				Invoke("ObjectiveFailed", 5f);
				
			}
		}


		else if(ActivateToRun == true)
		{

			if(navAgent.enabled == true)
			{
				// Walking can leave RunIndex equal to the length; here it is clamped to the last
				// index. With 3 points, 3 becomes 2.
				if(RunIndex == runningPoints.Length)
				{
					RunIndex = runningPoints.Length-1;
				}
				navAgent.destination	= runningPoints[RunIndex].transform.position;
				navAgent.Resume();
			}

			GetComponent<Animation>().CrossFade(runAnim.name, 0.01f, PlayMode.StopAll);
			navAgent.speed = runningSpeed;
			
			if(navAgent.enabled && Vector3.Distance(transform.position, runningPoints[RunIndex].transform.position) <= stopDistance)
			{
				navAgent.Resume();
				navAgent.speed = runningSpeed;
				RunIndex = RunIndex + 1;
				
				// Unlike the other levels, the index sticks at the last point instead of wrapping,
				// so the run ends there.
				if(RunIndex == runningPoints.Length)
				{
					RunIndex = runningPoints.Length-1;
				}
				
				navAgent.destination = runningPoints[RunIndex].transform.position;
			}
			
			if(navAgent.enabled && Vector3.Distance(transform.position, runningPoints[runningPoints.Length-1].transform.position) < stopDistance)
			{
				navAgent.Stop(true);
				navAgent.enabled = false;
				
				Invoke("FlyHeli", 2f);
				
				transform.position = new Vector3(transform.position.x, 128.78f, transform.position.z);
				// When reached while running, the failure comes 10 s after arrival, later than the
				// 5 s used in the walking branch.
				Invoke("ObjectiveFailed", 10f);
				
			}
			
		}

	}
	
	
	void FlyHeli()
	{
		Heli.GetComponent<level6HelicopterAI>().enabled = true;

	}


	void ObjectiveFailed()
	{
		GameController.isGameOver = true;
		GameController.isMissionFailedUnKilled = true;
		
		CanvasFailedReason.SetActive(true);
		
		// Only English and Chinese set a message; other m_Language values leave the text
		// unchanged.
		if(PlayerPrefs.GetString("m_Language", "English").ToString() =="English")
		{
			objectiveFailReasonText.text = "Terrorist commander has escaped !";
		}
		
		else if(PlayerPrefs.GetString("m_Language", "English").ToString() =="Chinese")
		{
			objectiveFailReasonText.text = "恐怖指挥官逃脱！";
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
		if(runningPoints.Length > 0)
		{
			currentDest = runningPoints[0].transform;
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
