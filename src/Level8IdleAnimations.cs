/*
 * Plays random idle clips from idleClips at a tenth of their speed until the player first fires.
 * 0.7 s after that, it enables EnemypetrolAI and removes this component.
 */
using UnityEngine;

public class Level8IdleAnimations : MonoBehaviour {

	public AnimationClip[] idleClips;
	private int idleClipIndex;
	
	void Awake()
	{
		idleClipIndex = Random.Range(0, idleClips.Length);
	}

	
	void Start()
	{
		ChangeAnimation();
	}

	void Update()
	{
		if(FPSInputController.firstFire == true)
		{
			// Invoke is scheduled again on every frame that firstFire stays true, until the
			// component is destroyed.
			Invoke("ActivateMyAI", 0.7f);
		}
	}

	void ChangeAnimation()
	{
		idleClipIndex = Random.Range(0, idleClips.Length);
		GetComponent<Animation>()[idleClips[idleClipIndex].name].speed = 0.1f;
		GetComponent<Animation>().CrossFade(idleClips[idleClipIndex].name, 0.1f, PlayMode.StopAll);
	
		// The int form of Random.Range(5, 15) picks a delay of 5 to 14 whole seconds before the
		// next clip change.
		Invoke("ChangeAnimation", Random.Range(5, 15));
	}
	
	void ActivateMyAI()
	{
		gameObject.GetComponent<EnemypetrolAI>().enabled = true;
		Destroy(this);
	}

	
}
