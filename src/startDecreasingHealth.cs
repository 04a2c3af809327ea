using UnityEngine;

public class startDecreasingHealth : MonoBehaviour 
	
{
	
	public GameObject decreaser;
	public float timer = 2;
	// Use this for initialization
	void Start () 
	
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	
	{
		
		if (FPSInputController.firstFire)
		{
			Invoke("StartDec", timer);
		}
	
	}
	
	void StartDec()
	{
		decreaser.SetActive(true);
		Destroy(this.gameObject, 2);
	}

}
