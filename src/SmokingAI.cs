using UnityEngine;

public class SmokingAI : MonoBehaviour {


	public GameObject SmokeOfCigarette,PuffSmoke;
	public AnimationClip playerSmoking;
	public GameObject burningObject;
	private float smokeSpeed;
	// Use this for initialization
	void Start () {
		smokeSpeed = SmokeOfCigarette.GetComponent<ParticleSystem>().startSpeed;
	}
	

	void Update () {
		if(GetComponent<Animation>()[playerSmoking.name].normalizedTime>1.0f)
		{
			GetComponent<Animation>()[playerSmoking.name].normalizedTime = 0.0f;
		}








		/* blow smoke logic .. TURNS ON AND OFF SMOKE WITH THE HELP OF PARTICAL SYSTEM SPEED*/
		if((GetComponent<Animation>()[playerSmoking.name].normalizedTime>0.23f && GetComponent<Animation>()[playerSmoking.name].normalizedTime<0.33f) || 
		   (GetComponent<Animation>()[playerSmoking.name].normalizedTime>0.80f && GetComponent<Animation>()[playerSmoking.name].normalizedTime<0.90f))
		{
			SmokeOfCigarette.GetComponent<ParticleSystem>().startSpeed = 0.0f;
		}
		else
		{
			SmokeOfCigarette.GetComponent<ParticleSystem>().startSpeed = smokeSpeed;
		}


		/* spit smoke during exhaust smoke*/
		if((GetComponent<Animation>()[playerSmoking.name].normalizedTime>0.35f && GetComponent<Animation>()[playerSmoking.name].normalizedTime<0.50f) ||
		   (GetComponent<Animation>()[playerSmoking.name].normalizedTime>0.85f && GetComponent<Animation>()[playerSmoking.name].normalizedTime<0.99f))
		{
			PuffSmoke.SetActive(true);
		}
		else
		{
			PuffSmoke.SetActive(false);
		}




		/* cigarette burning and slowly glowing turning deg to hide*/
		if((GetComponent<Animation>()[playerSmoking.name].normalizedTime>0.23f && GetComponent<Animation>()[playerSmoking.name].normalizedTime<0.27f))
		{
			burningObject.SetActive(true);
		}
		else
		{
			burningObject.SetActive(false);
		}
	}

}
