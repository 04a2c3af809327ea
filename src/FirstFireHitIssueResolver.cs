using UnityEngine;

public class FirstFireHitIssueResolver : MonoBehaviour {
	public GameObject[] AllGuns;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable(){
		Invoke ("TurnOnGunScript", 1.0f);
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	void TurnOnGunScript()
	{
		for (int i=0; i<AllGuns.Length;i++) {
			AllGuns[i].GetComponent<Gun>().enabled=true;		
		}
	}
}
