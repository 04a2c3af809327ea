/*
 * Releases a wave of enemies once fewer objects tagged EnemyRoot remain than a threshold, then
 * enables the next spawner and removes itself.
 */
using UnityEngine;

public class SoldierActivation : MonoBehaviour {

	public GameObject[] enemiesFirstActivation;
	public GameObject nextInstantiator;
	private float myTimer;

	// Use this for initialization
	void Start () {
		myTimer =1.0f;

	}
	
	// Update is called once per frame
	void Update () {
		// The threshold depends on this object's name: 7 for "First 3 Instantiater" and 5 for
		// "second 3 Instantiater", and any other name never fires.
		if(( GameObject.FindGameObjectsWithTag("EnemyRoot").Length < 7 && this.gameObject.name == "First 3 Instantiater") || (GameObject.FindGameObjectsWithTag("EnemyRoot").Length < 5 && this.gameObject.name == "second 3 Instantiater") )
		{
			for(int i =0 ; i<enemiesFirstActivation.Length;i++)
			{
				if(enemiesFirstActivation[i])
				{
					enemiesFirstActivation[i].SetActive(true);
				}
			}
			if(nextInstantiator)
			{
				nextInstantiator.SetActive(true);
			}
			// Destroying itself makes the release happen once.
			Destroy(this.gameObject);
		}

	}
}
