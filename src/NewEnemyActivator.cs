/*
 * Each frame, checks pairs of enemies at matching indexes: when the enemy in enemyToBeReplaced has
 * been destroyed, it brings in its counterpart from replaceWithEnemy. Without SetActiveTrue, only
 * pairs 0 and 1 are checked, and each counterpart's EnemypetrolAI component is enabled. With
 * SetActiveTrue, every pair is checked and the counterpart's GameObject is activated.
 */
using UnityEngine;



public class NewEnemyActivator : MonoBehaviour {

	public bool activationAfterDeath;
	public GameObject[] enemyToBeReplaced;
	public GameObject[] replaceWithEnemy;
	public bool SetActiveTrue;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	

		if(activationAfterDeath && !SetActiveTrue)
		{
			
			// Unity's bool test on an object is false for both destroyed and unassigned
			// references.
			if(!enemyToBeReplaced[0] && replaceWithEnemy[0])
			{
				replaceWithEnemy[0].GetComponent<EnemypetrolAI>().enabled=true;
			}
			if(!enemyToBeReplaced[1] && replaceWithEnemy[1])
			{
				replaceWithEnemy[1].GetComponent<EnemypetrolAI>().enabled=true;
			}
		}else if(activationAfterDeath && SetActiveTrue){
			
			// The loop runs over enemyToBeReplaced.Length, so replaceWithEnemy needs at least as
			// many entries.
			for(int i =0; i < enemyToBeReplaced.Length; i++)
			{
				if(!enemyToBeReplaced[i] && replaceWithEnemy[i])
				{
					replaceWithEnemy[i].SetActive(true);
					
				}
			}
		}
	}
}
