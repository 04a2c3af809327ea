using UnityEngine;

public class SoldierReachHeli : MonoBehaviour {

	public GameObject heliSoldier,Heli,rotator;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Vector3.Distance(this.gameObject.transform.position, heliSoldier.transform.position) <0.6f)
		{

			heliSoldier.SetActive(false);
			rotator.GetComponent<StartHeli>().enabled = true;
			Invoke("FlyHeli",2.0f);
		}
	
	}

	void FlyHeli()
	{
		Heli.GetComponent<FlyHeliAtPath>().enabled = true;
	}
}
