using UnityEngine;

public class Level8IdleAnimations : MonoBehaviour {

	public AnimationClip[] idleClips;
	private int tempAnim;
	
	void Awake()
	{
		tempAnim = Random.Range(0, idleClips.Length);
	}

	
	void Start()
	{
		ChangeAnimation();
	}

	void Update()
	{
		if(FPSInputController.firstFire == true)
		{
			Invoke("ActivateMyAI", 0.7f);
		}
	}

	void ChangeAnimation()
	{
		tempAnim = Random.Range(0, idleClips.Length);
		GetComponent<Animation>()[idleClips[tempAnim].name].speed = 0.1f;
		GetComponent<Animation>().CrossFade(idleClips[tempAnim].name, 0.1f, PlayMode.StopAll);
	
		Invoke("ChangeAnimation", Random.Range(5, 15));
	}
	
	void ActivateMyAI()
	{
		gameObject.GetComponent<EnemypetrolAI>().enabled = true;
		Destroy(this);
	}

	
}
