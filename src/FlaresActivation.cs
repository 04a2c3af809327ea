/*
 * Watches missile-tagged objects. When one comes within 75 units, it plays Flares with even odds,
 * retags that missile as Bullet two seconds later and pauses the flares after three.
 */
using UnityEngine;
using System.Collections;

public class FlaresActivation : MonoBehaviour {

	bool emit = false;
	public ParticleSystem Flares;
	public ParticleSystem Flares2;

	void Start () {
		if (GameObject.FindGameObjectsWithTag ("missile").Length > 0)
		{
		missiles = GameObject.FindGameObjectsWithTag("missile");
		}




	}


	GameObject[] missiles;


	void Update () {

		if (GameObject.FindGameObjectsWithTag ("missile").Length > 0)
		{
			missiles = GameObject.FindGameObjectsWithTag("missile");





		for(int i =0; i<missiles.Length; i++){

	float dist = Vector3.Distance(transform.position, missiles[i].transform.position);
		
		// emit stays true until stopFlares runs. So a cycle starts only for the first missile
		// found in range, and no other cycle starts for three seconds.
		if(dist <= 75 && emit == false){
				
					int randomp = Random.Range(0,2);
					if(randomp == 0){
				Flares.Play ();	
			} else if (randomp == 1) {

					}
					StartCoroutine(Change (missiles[i]));
				emit = true;
				Invoke ("stopFlares", 3f);
	}
			}
		}
	}

	IEnumerator Change(GameObject a){
		yield return new WaitForSeconds (2f);
		if (a != null) 
		{
				a.tag = "Bullet";
		}
	}
	void stopFlares(){
		Flares.Pause ();
		emit = false;
	}

}
