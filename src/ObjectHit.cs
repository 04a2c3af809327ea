/*
 * Handles an explosive being hit. BarrelHit spawns the explosion and plays a random explosion
 * sound at the player's position when sound is on. It then replaces every "EnemyRoot" object in
 * range with a ragdoll and destroys a nearby helicopter, spawning its replacement prefab. It also
 * activates burning objects in range, stops a vehicle in range and spawns the destruction prefab.
 * Finally it destroys the root of its own hierarchy.
 */
using UnityEngine;

public class ObjectHit : MonoBehaviour {
	
	public GameObject explosion;
	
	public GameObject[] EnemiesAll;
	/// <summary>
	/// Filled by BarrelHit and not resized, so it must already have room for every enemy caught in
	/// the blast.
	/// </summary>
	public GameObject[] EnemiesInRange;
	
	/// <summary>
	/// Not reset between calls, so entries accumulate across hits.
	/// </summary>
	int EnemiesCounter;
	public float ExplosionRange = 50; 
	
	public GameObject EnemyRagdoll;
	public GameObject InstRagdoll;
	
	public GameObject helicopter;
	public GameObject helicopterPrefab;
	
	public GameObject[] burninatingGO;
	public GameObject targetRotatingGO;
	public GameObject DestructionPrefab;
	
	public AudioClip[] ExplosionsSounds;
	
	public GameObject vehicleIfAny;
	
	
	// Use this for initialization
	void Start () {
			
			
			
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	
	public void BarrelHit()
	{
		print ("BarrelHit");
	Instantiate(explosion,transform.position, Quaternion.identity);
		
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			if(ExplosionsSounds.Length>0)
			{
		AudioSource.PlayClipAtPoint(ExplosionsSounds[Random.Range(0,ExplosionsSounds.Length)] ,GameObject.FindGameObjectWithTag("Player").transform.position);
			}
		}
		//Destory Nearby Enemies
		EnemiesAll = GameObject.FindGameObjectsWithTag("EnemyRoot");
		
		// Range test is strict: an enemy exactly ExplosionRange away is not hit.
		for(int i =0;i<EnemiesAll.Length;i++)
		{
			if(Vector3.Distance(gameObject.transform.position,EnemiesAll[i].transform.position) < ExplosionRange)
			{
				EnemiesInRange[EnemiesCounter] = EnemiesAll[i];
				
				// Unity delays Destroy until the end of the frame, so the enemy's transform can
				// still be read for the ragdoll below.
				Destroy(EnemiesInRange[EnemiesCounter].gameObject);
				
				InstRagdoll =(GameObject)Instantiate(EnemyRagdoll,EnemiesInRange[EnemiesCounter].transform.position,EnemiesInRange[EnemiesCounter].transform.rotation);
				// Copies the destroyed enemy's scale so the ragdoll matches its size.
				InstRagdoll.transform.localScale=EnemiesInRange[EnemiesCounter].transform.localScale;
				EnemiesCounter+=1;
			}
			
		}
		
		
		
		//Destryoy Helicopter if any
		
		if(helicopter && Vector3.Distance(gameObject.transform.position,helicopter.transform.position) < 15f)
		{
			// The helicopter uses a fixed 15-unit radius instead of ExplosionRange. Its transform
			// stays readable after Destroy in the same frame.
			Destroy(helicopter);
			Instantiate(helicopterPrefab,helicopter.transform.position,helicopter.transform.rotation);
		}
		
		for(int i=0;i<burninatingGO.Length;i++)
		{
		
			// Null entries are skipped. Each burning object in range is activated, not created.
			if(burninatingGO[i] && Vector3.Distance(gameObject.transform.position,burninatingGO[i].transform.position) < ExplosionRange)
			{
				burninatingGO[i].SetActive(true);
			}
		
		}
		//Destroy if any Vehicle;
		if(vehicleIfAny && Vector3.Distance(gameObject.transform.position,vehicleIfAny.transform.position) < ExplosionRange)
		{
			// Stops the vehicle by setting its hoMove speed to 0.
			vehicleIfAny.GetComponent<hoMove>().ChangeSpeed(0);
		}
		
		
		if(DestructionPrefab)
		{
			Instantiate(DestructionPrefab,transform.position,Quaternion.identity);
		}
		
		if(targetRotatingGO)
		{
			Destroy(targetRotatingGO);
		}
		
		// Destroys the topmost parent, taking this object and all of its siblings with it.
		Destroy(gameObject.transform.root.gameObject);
		
	}
}
