/*
 * Drives a target character that patrols between points, pausing with a random idle clip at each,
 * until firstFire is set; 0.75 seconds later it runs along runningPoints. On reaching the last
 * running point it is moved far below, a vehicle's hoMove is enabled, and 5 seconds later the
 * mission fails with a localized reason. currentDest and getInDestSelectionSequential link Update
 * to the invoked patrol steps.
 */
using UnityEngine;
using UnityEngine.UI;


public class Level1ObjectiveAI : MonoBehaviour {
    public bool isStatic;
    NavMeshAgent navAgent;
    public float patrolspeed;
    public float runningSpeed;
    public AnimationClip walkAnim;
    public AnimationClip runAnim;
    public GameObject[] patrolPoints;
    public GameObject[] runningPoints;
    public float waitForNextPoint = 3f;
    public float movementRate = 10f;
    int PatrolIndex;
    int RunIndex;
    public float stopDistance;
    
    bool ActivateToRun;
    bool findNextPoint = true;
    public float stayAtPatrolPointTime;
    
    Transform currentDest;

	/// <summary>
	/// True while heading to a patrol point; cleared on arrival so the wait is scheduled once, set
	/// again when the next point is picked.
	/// </summary>
	bool getInDestSelectionSequential;

    public AnimationClip[] StaticAnimations;

    public GameObject vehicle;

    public GameObject CanvasFailedReason;
    public Text objectiveFailReasonText;


    /// <summary>
    /// The agent first heads to patrolPoints[0], but SelectFirstPatrolDest then picks a random
    /// currentDest, which Update sends the agent to on the next frame.
    /// </summary>
    void Start () {

        navAgent = gameObject.GetComponent<NavMeshAgent>();
        navAgent.speed = patrolspeed;
        navAgent.stoppingDistance = stopDistance;
        navAgent.destination = patrolPoints[PatrolIndex].transform.position;
        SelectFirstPatrolDest();
    }

    void Update()
    {
        // Before any shot running stays off; afterwards ActivationForRun is scheduled every frame
        // until the first call lands 0.75 seconds later.
        if (FPSInputController.firstFire == false)
        {
            ActivateToRun = false;
        }

        else if (FPSInputController.firstFire == true && ActivateToRun == false)
        {
            Invoke("ActivationForRun", 0.75f);
        }

        if (ActivateToRun == false && isStatic==false)
        {
            // On arrival: schedule the next point, stop, and play a random idle clip; clearing the
            // flag keeps this from repeating each frame during the wait.
            if(Vector3.Distance(transform.position, currentDest.position) <= stopDistance && getInDestSelectionSequential == true)
            {
                Invoke("SequentialPatrol",waitForNextPoint);
                getInDestSelectionSequential = false;
                int r = Random.Range(0, StaticAnimations.Length);
                navAgent.Stop(true);
                GetComponent<Animation>().CrossFade(StaticAnimations[r].name, 0.010f, PlayMode.StopAll);

            }

            else if(Vector3.Distance(transform.position,currentDest.position) > stopDistance)
            {

                navAgent.Resume();
                navAgent.speed = patrolspeed;
                navAgent.destination = currentDest.position;
                if (GetComponent<Animation>().IsPlaying("HitFromFront") == false)
                    GetComponent<Animation>().CrossFade(walkAnim.name, 0.2f, PlayMode.StopAll);

            }
        }

        else if (ActivateToRun == true)
        {
            if(navAgent.enabled == true)
            {
                navAgent.destination = runningPoints[RunIndex].transform.position;
                navAgent.Resume();
            }
            
            GetComponent<Animation>().CrossFade(runAnim.name, 0.01f, PlayMode.StopAll);
            navAgent.speed = runningSpeed;
            // Advances to the next running point on arrival, wrapping to 0 after the last.
            if (Vector3.Distance(transform.position, runningPoints[RunIndex].transform.position) <= stopDistance)
            {

                navAgent.Resume();
                navAgent.speed = runningSpeed;

                RunIndex = RunIndex + 1;
                if (RunIndex == runningPoints.Length)
                {
                    RunIndex = 0;
                }
                navAgent.destination = runningPoints[RunIndex].transform.position;
            }

            // The final running point ends the escape; moving to y -10000 puts the character out
            // of range of this check on later frames.
            if(Vector3.Distance(transform.position,runningPoints[runningPoints.Length-1].transform.position) < stopDistance)
            {
                navAgent.Stop(true);
                navAgent.enabled = false;
                vehicle.GetComponent<hoMove>().enabled = true;
                transform.position = new Vector3(transform.position.x, -10000, transform.position.z);
                Invoke("ObjectiveFailed", 5);
            }
        }
    }

     /// <summary>
     /// Sets the static game-over flags, shows the reason canvas and calls MissionFailed on the
     /// object named GameController; a language other than English or Chinese leaves the text
     /// unchanged.
     /// </summary>
     void ObjectiveFailed()
    {
        GameController.isGameOver = true;
        GameController.isMissionFailedUnKilled = true;
        CanvasFailedReason.SetActive(true);


        if (PlayerPrefs.GetString("m_Language", "English").ToString() == "English")
        {
            objectiveFailReasonText.text = "High priority target has escaped !";
        }
        else if (PlayerPrefs.GetString("m_Language", "English").ToString() == "Chinese")
        {
            objectiveFailReasonText.text = "高优先级目标逃脱了！";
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

    /// <summary>
    /// Random first stop; SequentialPatrol then cycles from PatrolIndex 0, so with 4 points and a
    /// first pick of 2 the stops run 2, 0, 1, 2, 3, 0.
    /// </summary>
    void SelectFirstPatrolDest()
    {
        if(patrolPoints.Length > 0)
        {
            currentDest = patrolPoints[Random.Range(0, patrolPoints.Length)].transform;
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
	/// Unlike SequentialPatrol it does not wrap RunIndex, so past the last point currentDest stays
	/// put.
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
