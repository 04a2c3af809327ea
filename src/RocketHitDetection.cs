/*
 * Gives a rocket a five-second lifetime and spawns an explosion wherever it collides. When the
 * collider is tagged Player, it turns on the on-screen blood effect and removes the rocket shortly
 * after.
 */
using UnityEngine;

public class RocketHitDetection : MonoBehaviour {
	
	GameObject target;
	GameObject OnScreenBloodEffectTankGO;
	
	public GameObject explosionPrefab;
	public AudioClip explosionSound;
	// Use this for initialization
	void Awake () 
	{
		target = GameObject.Find ("Player");
		OnScreenBloodEffectTankGO = GameObject.Find("OnScreenBloodEffectTank");

	}

	void Start () 
	{

		Destroy (this.gameObject, 5f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Vector3.Distance (this.gameObject.transform.position, target.transform.position) < 1.0f) 
		{
			print("i have hit player");
		}
	}
	
	void OnCollisionEnter(Collision other)
	{
		print (other.gameObject.name);
		
		// The explosion spawns at the first contact point of every collision, whether or not it
		// hit the player.
		Instantiate(explosionPrefab,other.contacts[0].point,Quaternion.identity);
		
		if(other.gameObject.tag == "Player")
		{
			print ("i have hit player");
			OnScreenBloodEffectTankGO.GetComponent<OnscreenBlood>().enabled =true;
			OnScreenBloodEffectTankGO.GetComponent<OnscreenBlood>().tankHit();
			Destroy(gameObject,0.3f);
		}
	}
}
