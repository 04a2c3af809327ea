/*
 * Drives a NavMeshAgent between randomly chosen patrol points and waits a random number of seconds
 * at each one; static vehicles do no patrolling. SelectFirstDest picks a point and raises
 * getInDestSelection. Update then either stops the agent on arrival and schedules the next pick,
 * or steers toward the point while it is still farther away.
 */
using UnityEngine;
	
public enum AIState {
        Idle,
        Patrol,
        Attacking,
		TurnPosition
    }
	
public class VehiclesAi : MonoBehaviour {

    public Transform[] AllDestinations;
    private NavMeshAgent navAgent;
    private Transform currentDest;
    private bool getInDestSelection;
    public AnimationClip []StaticAnimations;
	public int patrolPointLeastDelay;
	public int patrolPointMostDelay;
	public bool playerDead;
	private int myHealth;
    int index;
    GameObject target = null;
    bool doTurn;
 
   
    public float patrolspeed = 1.5f;
    public float patrolPointDist = 3.0f;
    public GameObject firePos;

    public bool isStaticEnemy;

    #region"Static Enemy vars"

    float myTimer;
    #endregion
    // Use this for initialization

    void Start()
    {
      
	  playerDead = false;
	  myHealth = 3;		
     
    	if (!isStaticEnemy)
        {
             Invoke("SelectFirstDest", 0);
        }
        navAgent = gameObject.GetComponent<NavMeshAgent>();
        navAgent.speed = patrolspeed;
        
        index = 0;
        doTurn = false;

        myTimer = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        target = GameObject.Find("Player");

        if (doTurn == true)
        {
       		// Turns toward the player at a rate of three times the frame time, then zeroes pitch
       		// and roll so that only the heading changes.
       		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), Time.deltaTime * 3);
        	transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        }

		// A static vehicle has no destination.
		if (isStaticEnemy)
		{
			return;
		}
		// getInDestSelection lets this branch run once per arrival. Random.Range on ints excludes
		// the upper bound, so delays of 2 and 5 give 2, 3 or 4 seconds. If the next pick is the
		// same point, the arrival branch runs again straight away.
		if (Vector3.Distance(transform.position, currentDest.position) <= patrolPointDist && getInDestSelection == true)
	    {
	        Invoke("SelectFirstDest", Random.Range(patrolPointLeastDelay, patrolPointMostDelay));
	        getInDestSelection = false;
	        // While the vehicle waits inside patrolPointDist, neither branch runs, so the agent
	        // stays stopped until a new point is chosen.
	        navAgent.Stop(true);
	    }
	
	    else if (Vector3.Distance(transform.position, currentDest.position) > patrolPointDist)
	    {
	        navAgent.Resume();
	        navAgent.speed = patrolspeed;
	        navAgent.destination = currentDest.position;
	        doTurn = false;
	    }
    }

    void SelectFirstDest()
    {
        currentDest = AllDestinations[Random.Range(0, AllDestinations.Length)];
        getInDestSelection = true;
    }
}
