/*
 * Moves a dog with a NavMeshAgent and matching animations. While goAfterPlayer is set, it follows
 * target, idling or walking, until FPSInputController.firstFire is set or target is gone. It then
 * runs at speed 7 toward attackPathStart, and within 0.3 units of that point it hands movement to
 * hoMove and removes this component. With goAfterPlayer cleared, it only barks once firstFire is
 * set.
 */
using UnityEngine;

public class DogFollowAI : MonoBehaviour {
	
	public GameObject target;
	public bool goAfterPlayer = true;
	NavMeshAgent myNavmesh;
	float stopHereDist;
	public AnimationClip walkAnim;
	public AnimationClip idleAnim;
	public AnimationClip attakAnim;
	public AnimationClip runAnim;
	public AnimationClip barkAnim;
	public GameObject playerSniper;
	public GameObject attackPathStart;
	public AudioClip dogBark;
	public AudioClip dogAttackSound;
	public bool isPlaybarkSound = true;

	void Start () {
		myNavmesh = gameObject.GetComponent<NavMeshAgent>();
		// Cached so Update can switch to idle inside the agent's own stopping distance.
		stopHereDist = myNavmesh.stoppingDistance;
		myNavmesh.SetDestination(target.transform.position);
		GetComponent<Animation>()[barkAnim.name].speed = 0.6f;
		// The int overload excludes 2, so this gives a one-in-two chance of a slower attack
		// animation.
		if(Random.Range(0, 2) == 1){
			GetComponent<Animation>()[attakAnim.name].speed = 0.75f;
		}
	}
	
	void Update () {
		
		if(goAfterPlayer){
			if(!FPSInputController.firstFire && target){
				myNavmesh.SetDestination(target.transform.position);
				if(Vector3.Distance(gameObject.transform.position, target.transform.position) <= stopHereDist){
					GetComponent<Animation>().Play(idleAnim.name, PlayMode.StopAll);
				}else{
					GetComponent<Animation>().Play(walkAnim.name, PlayMode.StopAll);
				}
			}else{
				GetComponent<Animation>().Play(runAnim.name, PlayMode.StopAll);
				myNavmesh.SetDestination(attackPathStart.transform.position);
				myNavmesh.speed = 7;
				// isPlaybarkSound stays false until the Invoke fires after dogBark.length, so a
				// new bark starts only once the previous clip's length has passed.
				if(PlayerPrefs.GetString("SoundOn") == "True" && isPlaybarkSound){
					GetComponent<AudioSource>().PlayOneShot(dogBark, 0.5f);
					isPlaybarkSound = false;
					Invoke("isPlaybarkSoundTrue", dogBark.length);
				}
			}
			
			if(Vector3.Distance(gameObject.transform.position, attackPathStart.transform.position) <= 0.3f)
			{
				gameObject.GetComponent<hoMove>().enabled = true;
				if(PlayerPrefs.GetString("SoundOn") == "True"){
					GetComponent<AudioSource>().enabled = true;
				}
				// Removes only this component, after one second, so the enabled hoMove carries on.
				Destroy(this, 1f);
			}
		}else{
			if(FPSInputController.firstFire){
				GetComponent<Animation>().CrossFade(barkAnim.name, 0.3f, PlayMode.StopAll);
				if(PlayerPrefs.GetString("SoundOn") == "True" && isPlaybarkSound){
					GetComponent<AudioSource>().PlayOneShot(dogBark, 0.5f);
					isPlaybarkSound = false;
					Invoke("isPlaybarkSoundTrue", dogBark.length);
				}
			}
		}
	}
	void isPlaybarkSoundTrue()
	{
		isPlaybarkSound = true;
	}
}
