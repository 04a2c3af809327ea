/*
 * Plays sit-to-stand only on the first menu Start, then idle after the clip's length. The static
 * flag outlives the instance, so later Starts and re-enables go straight to idle, which plays at
 * 0.6 speed.
 */
using UnityEngine;

public class HeroAnimationHandler : MonoBehaviour {

	public static bool firstTimeInMenu=true;

	public GameObject HeroGO;
	public AnimationClip HeroFromSitToStandAnim;
	public AnimationClip HeroIdleAnim;
	
	// Use this for initialization
	void Start () {
		
		HeroGO.GetComponent<Animation> ()[HeroIdleAnim.name].speed = 0.6f;
		if (!firstTimeInMenu) {
			StartIdleAnim();
				}
		else {
			HeroGO.GetComponent<Animation>().Play(HeroFromSitToStandAnim.name,PlayMode.StopAll);
			Invoke("StartIdleAnim",HeroFromSitToStandAnim.length);
			firstTimeInMenu=false;
		}
	}
	void OnEnable()
	{
		if (!firstTimeInMenu) {
			StartIdleAnim();
		}
	}
	
	void StartIdleAnim()
	{
		HeroGO.GetComponent<Animation> ().Play (HeroIdleAnim.name, PlayMode.StopAll);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
