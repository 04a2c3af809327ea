/*
 * Waits for the skip flag, then moves the helicopter straight to landingPoint at speed units per
 * second. It shows an effect within 12 units and, within 7 units, sets the landing animator state
 * and later activates the enemy.
 */
using UnityEngine;

public class Level9HelicopterAI : MonoBehaviour 
{
	public Transform point1;	
	public Transform landingPoint;
	public float speed;
	public Animator myAnimator;
	public GameObject myEnemy;
	public GameObject ActiveMyEffect;
	void Start () 
	{
		myAnimator = GetComponent<Animator>();
	}
	void Update () 
	{
		if(!BinocAnimSkipBtn.skipClicked)
		{
			return;
		 }
		transform.position = Vector3.MoveTowards(transform.position,landingPoint.position, Time.deltaTime*speed);	
		if(Vector3.Distance(transform.position,landingPoint.position)<12)
		{
			ActiveMyEffect.SetActive(true);
		}
		if(Vector3.Distance(transform.position,landingPoint.position)<7)
		{
			print ("inside");
			myAnimator.SetInteger("AnimValue", 3);
			Invoke("ActiveMyEnemy",3.0f);  // delay so the helicopter stands for a while after landing
		}
		
	}
	void ActiveMyEnemy()
	{
		myEnemy.SetActive(true);
		// Disabling this script stops Update, so the helicopter no longer moves.
		this.enabled = false;
	}
}
