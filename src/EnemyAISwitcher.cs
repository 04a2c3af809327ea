/*
 * Switches control of this enemy between its EnemypetrolAI and MobileAttackEnemyAI components
 * based on OnlyOneTimeSwitchAI and FPSInputController.firstFire. When BothAIAlternateSwitch is
 * set, Start begins a self-rescheduling Invoke that flips that flag at random intervals.
 */
using UnityEngine;

public class EnemyAISwitcher : MonoBehaviour 
{
	public bool OnlyOneTimeSwitchAI;
	public bool BothAIAlternateSwitch;
	public float AIswitchMinTime;
	public float AIswitchMaxTime;

	
	void Start () 
	{
		if(BothAIAlternateSwitch)
		{
			Invoke("AlternateAIswitch", Random.Range(AIswitchMinTime, AIswitchMaxTime));
		}
	}
	
	void Update () 
	{
		// The attack AI takes over only after the first shot. While the flag is true but firstFire
		// is still false, neither branch runs and the current enable states stay as they are.
		if(gameObject.GetComponent<MobileAttackEnemyAI>() && OnlyOneTimeSwitchAI && FPSInputController.firstFire)
		{
			if(gameObject.GetComponent<EnemypetrolAI>())
			{
				gameObject.GetComponent<EnemypetrolAI>().enabled = false;
			}
			
			if(gameObject.GetComponent<MobileAttackEnemyAI>())
			{
				gameObject.GetComponent<MobileAttackEnemyAI>().enabled = true;
			}
		}
		
		else if(!OnlyOneTimeSwitchAI)
		{
			// With the flag false, patrol is forced back on every frame, which is how the
			// alternating cycle hands control back.
			if(gameObject.GetComponent<EnemypetrolAI>())
			{
				gameObject.GetComponent<EnemypetrolAI>().enabled = true;
			}
			
			if(gameObject.GetComponent<MobileAttackEnemyAI>())
			{
				gameObject.GetComponent<MobileAttackEnemyAI>().enabled = false;
			}
		}
	}


	void AlternateAIswitch()
	{
		// Scheduling the next call before flipping the flag keeps the cycle going; the float
		// Random.Range picks a delay anywhere from the min time to the max time.
		Invoke("AlternateAIswitch", Random.Range(AIswitchMinTime, AIswitchMaxTime));
		OnlyOneTimeSwitchAI = !OnlyOneTimeSwitchAI;
	}
}
