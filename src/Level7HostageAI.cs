/*
 * Triggers a scripted hostage scene 2 s after FPSInputController.firstFire first turns true. If
 * myEnemy still exists, the enemy's muzzle flash fires and blood is shown. A ragdoll takes the
 * hostage's place, and the enemy's EnemypetrolAI is enabled. If myEnemy is gone, the hostage plays
 * its hiding clip instead. Destroying the hostage activates Level7HostageMissionFailScenario
 * through OnDestroy.
 */
using UnityEngine;

public class Level7HostageAI : MonoBehaviour {

	public AnimationClip hostageAnim;
	public AnimationClip hostageHidingAnim;
	private	bool OneTimeShoot = true;

	public GameObject myEnemy;	
	public GameObject muzzleFlashOfEnemy;
	public GameObject flashPos;
	
	public GameObject myRagdoll;
	public GameObject bloodProjector;
	public GameObject myBlood;

	public AnimationClip EnemyLookRightAnim;
	public AnimationClip EnemyPointingTowardHostage;
	private bool OneTimeLookRight = true;
	
	public GameObject Level7HostageMissionFailScenario;

	void Start () {
	
	}
	
	void Update () {
		
		// OneTimeShoot makes sure StartPerformance is scheduled only once.
		if(FPSInputController.firstFire == true && OneTimeShoot == true)
		{
			Invoke("StartPerformance", 2);
			OneTimeShoot = false;
		}
		
	}

	
	void StartPerformance()
	{
		// Unity's object check is false once myEnemy has been destroyed, so killing the enemy
		// within the 2 s leads to the hiding branch.
		if(myEnemy)
		{
			Instantiate(muzzleFlashOfEnemy, flashPos.transform.position, flashPos.transform.rotation);

			myBlood.SetActive(true);
			bloodProjector.SetActive(true);
			GameObject myRag = (GameObject)Instantiate(myRagdoll, transform.position, transform.rotation);
		
			if(myEnemy)
			{
				myEnemy.GetComponent<EnemypetrolAI>().enabled = true;
				
				Destroy(gameObject);
			}
		}
		
		else
		{
			gameObject.GetComponent<Animation>().Play(hostageHidingAnim.name, PlayMode.StopAll);
		}
		

	}
	
	
	void StartLookRight()
	{
		myEnemy.GetComponent<Animation>().Play(EnemyLookRightAnim.name, PlayMode.StopAll);
		Invoke("PlayPointingAnim", 1f);
	}
	
	void PlayPointingAnim()
	{
		myEnemy.GetComponent<Animation>().Play(EnemyPointingTowardHostage.name, PlayMode.StopAll);
	}

	/// <summary>
	/// This also runs when StartPerformance destroys the hostage, so that path turns on the fail
	/// scenario too.
	/// </summary>
	void OnDestroy()
	{
		if(Level7HostageMissionFailScenario)
		{
			Level7HostageMissionFailScenario.SetActive(true);
		}
		
		if(myEnemy)
		{
			myEnemy.GetComponent<EnemypetrolAI>().enabled = true;
		}
		
	}
	
}
