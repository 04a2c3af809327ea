/*
 * Holds an enemy out of its patrol AI until the static FPSInputController.firstFire is set. After
 * 35 seconds it walks to SeePlayerPoint, plays the look-around animation and, 7 seconds later,
 * turns toward Player with the warning animation. Two seconds after that it sets firstFire itself,
 * which hands control to EnemypetrolAI.
 */
using UnityEngine;

public class SpecificGameOverCondition : MonoBehaviour {
	
	private float myTimer;
	private Transform activationPoint;
	private NavMeshAgent myAgent;
	public AnimationClip casualWalk;
	public AnimationClip warning;
	public AnimationClip lookAround;
	private bool toPlayWarningAnim;
	private bool toPlayLookaround = true;
	// Use this for initialization
	void Start () {
		myTimer =0.0f;
		myAgent = gameObject.GetComponent<NavMeshAgent>();
		myAgent.speed = 2.0f;
		activationPoint = GameObject.Find("SeePlayerPoint").transform;
	}
	
	// Update is called once per frame
	void Update () {
		myTimer = myTimer + Time.deltaTime;
		if(FPSInputController.firstFire)
		{
			gameObject.GetComponent<EnemypetrolAI>().enabled = true;
			// Only this component is removed, so the enemy keeps its patrol AI.
			Destroy(this);	
		}
		else
		{
			gameObject.GetComponent<EnemypetrolAI>().enabled =false;
		// myTimer counts seconds since Start, so the walk begins 35 seconds in.
		if(myTimer>35)
		{
			print("m here");
			myAgent.SetDestination(activationPoint.position);
			if(Vector3.Distance(transform.position, activationPoint.position)>0.2f)
			{
				GetComponent<Animation>().CrossFade(casualWalk.name,0.7f,PlayMode.StopAll);
			}
			else
			{
				if(toPlayLookaround)
				 	{
						GetComponent<Animation>().Play(lookAround.name,PlayMode.StopAll);
						Invoke("StopLookAround",7.0f);
					}
				else if(toPlayWarningAnim)
				{
					transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(GameObject.Find("Player").transform.position - transform.position),Time.deltaTime*3);
					// Keeps only the yaw, so the slerp toward the player never tilts the body.
					transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0);
				GetComponent<Animation>().Play(warning.name,PlayMode.StopAll);
				}
			}
		}
		}
	}
	void StopLookAround()
	{
		toPlayLookaround = false;
		toPlayWarningAnim =true;
		Invoke("ActivateMyAI",2.0f);
	}
	void ActivateMyAI()
	{
		// firstFire is static, so setting it also releases any other object that reads it.
		FPSInputController.firstFire = true;
	}
}
