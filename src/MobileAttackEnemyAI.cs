/*
 * Drives an enemy that runs between attack points with a NavMeshAgent and attacks at each one. The
 * next point is picked either at random or in array order, depending on isLinearPathFollow. Update
 * compares the distance to currentDest with patrolPointDist. Outside that distance the enemy runs
 * toward the point. On arriving it stops, plays a random attack clip, turns toward the player and
 * fires a sound. It then schedules the next point with Invoke. The selection flag blocks the
 * attack step from repeating until that next point has been chosen.
 */
using UnityEngine;

public class MobileAttackEnemyAI : MonoBehaviour {
	
	public GameObject[] attackPoints;
	private NavMeshAgent navAgent;
	private Transform currentDest;

	public AnimationClip[] AttackAnimations;
	public AnimationClip runAnim;
	public AnimationClip walkAnim;
	public AnimationClip fireAnim;
	
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so least 2 and most 5 give waits of 2, 3 or
	/// 4 seconds at a point.
	/// </summary>
	public int AttackPointLeastDelay;
	public int AttackPointMostDelay;
	
	/// <summary>
	/// Set when a destination has been chosen and cleared on arrival, so the attack branch runs
	/// once per destination; the Sequential flag plays the same role in linear mode.
	/// </summary>
	bool getInDestSelection;
	bool getInDestSelectionSequential;
	public bool playerDead;
	GameObject target;
	bool doTurn;
	public float patrolspeed =1.5f;
	public float patrolPointDist = 3f;
	float myTimer;
	public bool isLinearPathFollow;
	/// <summary>
	/// Index of the next attack point in linear mode.
	/// </summary>
	int nextPoint;
	
	public AudioClip fireSound;
	
	public GameObject myFireEffect;
	/// <summary>
	/// Cleared while a fire sound is playing, so overlapping arrivals don't restart the clip.
	/// </summary>
	bool startFireAudioLoop=true;


	void Start () {
		navAgent = gameObject.GetComponent<NavMeshAgent>();
		navAgent.speed = patrolspeed;
		myTimer=0f;
		
		if(isLinearPathFollow)
		{
			// A zero-delay Invoke still waits for a later frame, so currentDest is not set until
			// the first selection call runs.
			Invoke("SelectLinearAttackPoint",0f);
		}else{
			Invoke("SelectRandomAttackPoint",0f);
		}
		target= GameObject.Find("Player");
		
		// Sets a shared static flag on FPSInputController when this enemy starts.
		FPSInputController.firstFire = true;
	}
	
	// Update is called once per frame
	void Update () {
		// While the game is over the enemy stops acting, but its agent keeps any destination it
		// already has.
		if (GameController.isGameOver)
		{
				return;
		}
		
		
		if(doTurn) 
		{
			// Eases toward the player at a rate of deltaTime*6 per frame. The next line then
			// clears pitch and roll, so the enemy only turns about the vertical axis.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), Time.deltaTime*6f);
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

		}
		
		if(!isLinearPathFollow)
		{
		if(Vector3.Distance(transform.position, currentDest.position) <= patrolPointDist && getInDestSelection) 
		{
			// Schedules the next random point after the wait and clears the flag. Without clearing
			// the flag, each later frame spent at the point would schedule the call again.
			Invoke("SelectRandomAttackPoint",Random.Range(AttackPointLeastDelay,AttackPointMostDelay));
			getInDestSelection=false;
			int i= Random.Range(0,AttackAnimations.Length);
			navAgent.Stop(true);
			GetComponent<Animation>().CrossFade(AttackAnimations[i].name,0.3f, PlayMode.StopAll);
			doTurn = true;
			CallFireSound();
		}
		else if (Vector3.Distance(transform.position, currentDest.position) > patrolPointDist)
		{
			// The agent is resumed and re-targeted every frame while out of range, so a moving
			// destination transform is followed.
			navAgent.Resume();
			navAgent.speed = patrolspeed;
			navAgent.destination = currentDest.position;
			GetComponent<Animation>().CrossFade(runAnim.name,0.2f, PlayMode.StopAll);
			
			doTurn=false;
		}
		}else{//if its LinearPath Follower
		
			// Linear mode keeps the same arrive, attack and re-select cycle, with a 0.2 s
			// crossfade instead of 0.3 s.
			if(Vector3.Distance(transform.position, currentDest.position) <= patrolPointDist && getInDestSelectionSequential) 
		{
			Invoke("SelectLinearAttackPoint",Random.Range(AttackPointLeastDelay,AttackPointMostDelay));
			getInDestSelectionSequential=false;
			int i= Random.Range(0,AttackAnimations.Length);
			navAgent.Stop(true);
			GetComponent<Animation>().CrossFade(AttackAnimations[i].name,0.2f, PlayMode.StopAll);
				doTurn = true;
				CallFireSound();
		}
		else if (Vector3.Distance(transform.position, currentDest.position) > patrolPointDist)
		{
			navAgent.Resume();
			navAgent.speed = patrolspeed;
			navAgent.destination = currentDest.position;
			GetComponent<Animation>().CrossFade(runAnim.name,0.2f, PlayMode.StopAll);
			doTurn=false;
			
		}
		
		}
		
		if(!isLinearPathFollow)
		{
		// If the HitFromFront clip is playing while the enemy waits at a point, a new point is
		// chosen after 0.1 s. This cuts the wait short.
		if(GetComponent<Animation>().IsPlaying("HitFromFront") && !getInDestSelection)
		{
			Invoke("SelectRandomAttackPoint",0.1f);
			
		}
		}else{
			if(GetComponent<Animation>().IsPlaying("HitFromFront") && !getInDestSelectionSequential)
			{
				Invoke("SelectLinearAttackPoint",0.1f);
				
			}
		}
	}
	
	void SelectRandomAttackPoint()
	{
		if(attackPoints.Length >0)
		{
			currentDest=attackPoints[Random.Range(0, attackPoints.Length)].transform;
			getInDestSelection=true;
		}
	}
	
	/// <summary>
	/// Walks attackPoints in order. Once the index passes the end, it resets to 0 and keeps the
	/// current destination. The enemy then attacks at that same point again before the cycle
	/// restarts at point 0.
	/// </summary>
	void SelectLinearAttackPoint()
	{
		if(nextPoint < attackPoints.Length)
		{
			currentDest=attackPoints[nextPoint].transform;
			
			nextPoint++;
			getInDestSelectionSequential=true;
			
		}else{
			nextPoint=0;
			getInDestSelectionSequential=true;
		}

	}
	
	/// <summary>
	/// Plays the clip only when the "SoundOn" preference is exactly "True". It then blocks further
	/// plays until the clip length plus 0.8 s has passed, so a 1.2 s clip re-arms after 2.0 s.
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
		startFireAudioLoop=true;
	}
	
	
}
