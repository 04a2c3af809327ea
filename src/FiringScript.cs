/*
 * Makes an enemy shoot bullets at the object named "Player", timed through its Animation component
 * and two gates: a time-based cooldown and an allowFire flag that Invoke or a looping fire clip
 * reopens. Start needs an EnemypetrolAI on the same object to supply the fire clip. LateUpdate
 * keeps the muzzle aimed at the player, so each shot leaves along the aim set in the previous
 * frame.
 */
using UnityEngine;

public class FiringScript : MonoBehaviour {
	public Transform bulletFiredPos;
	public GameObject BulletPrefab;
	private GameObject bulletCloneMade;
	public float fireRate = 2.0F;
	private float nextFire = 2.0F;
	private GameObject PlayerPos;
	private Transform fireDirection;
	public GameObject FireEffectPrefab;
	private GameObject fireEffectClone;
	public AudioClip fireSound;
	private bool allowFire;
	public AudioClip[] fireSounds;
	public float AnimNormalizedTime;
	public AnimationClip fireAnimation;
	public AnimationClip fireAnimationOfMobileAI;
	// Use this for initialization
	void Start () {
		PlayerPos = GameObject.Find ("Player");
		fireAnimation = this.gameObject.GetComponent<EnemypetrolAI> ().fireAnim;
		// The int overload excludes the upper bound, so the delay is 2, 3 or 4 seconds.
		fireRate = Random.Range(2, 5);
		allowFire = false;
		// The first shot is held back for at least two seconds after Start.
		Invoke ("AllowFireNow", 2);
		if (GetComponent<MobileAttackEnemyAI> ()) {
			fireAnimationOfMobileAI = GetComponent<MobileAttackEnemyAI> ().AttackAnimations [0];
		}
		else {
			fireAnimationOfMobileAI= fireAnimation;
		}
	}
	void AllowFireNow()
	{
		allowFire = true;
	}
	
	void OnEnable(){
		
		PlayerPos = GameObject.Find ("Player");
		
	}// Update is called once per frame
	void Update () {
		// Once the clip runs past its end, rewinding it to 0 and reopening the gate lets each loop
		// of the animation allow a new shot.
		if (GetComponent<Animation> () [fireAnimation.name].normalizedTime > 1.0) {
			GetComponent<Animation> () [fireAnimation.name].normalizedTime = 0;
			allowFire = true;
		}		
		if (Time.time > nextFire && allowFire && !GetComponent<Animation>().IsPlaying ("SittingLookingAround") && !GetComponent<Animation>().IsPlaying ("HitFromFront")) {
			allowFire = false;
			Invoke ("AllowFireNow", fireRate);
			// && binds tighter than ||, so a bullet spawns only when either fire clip is playing
			// and more than 15% through; otherwise the cooldown below is still spent without a
			// shot.
			if (GetComponent<Animation> ().IsPlaying (fireAnimation.name) && GetComponent<Animation> () [fireAnimation.name].normalizedTime>0.15f || GetComponent<Animation> ().IsPlaying (fireAnimationOfMobileAI.name) && GetComponent<Animation> () [fireAnimationOfMobileAI.name].normalizedTime>0.15f) {
				bulletCloneMade = (GameObject)Instantiate (BulletPrefab, bulletFiredPos.transform.position, Quaternion.identity);
				fireEffectClone = (GameObject)Instantiate (FireEffectPrefab, bulletFiredPos.transform.position, FireEffectPrefab.transform.rotation);
				fireEffectClone.transform.LookAt(PlayerPos.transform.position);
				if(Application.loadedLevelName == "Level8")
					bulletCloneMade.GetComponent<Rigidbody>().AddForce(bulletFiredPos.transform.forward * 2000);  
				else
					bulletCloneMade.GetComponent<Rigidbody>().AddForce(bulletFiredPos.transform.forward * 1500);  
				if (PlayerPrefs.GetString ("SoundOn") == "True" && !GameController.isGameOver) {
					GetComponent<AudioSource> ().PlayOneShot (fireSounds [Random.Range (0, fireSounds.Length)], 2F);
				}
			}
			nextFire = Time.time + fireRate; 
		}
	}
	void LateUpdate()
	{
		bulletFiredPos.LookAt (PlayerPos.transform.position);
	}

	void OnDisable(){
		allowFire = true;
	}
}
