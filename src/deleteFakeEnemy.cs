using UnityEngine;

public class deleteFakeEnemy : MonoBehaviour 
	
{
	
	public GameObject myFake;
	

		void Awake()
		{
			Destroy(myFake.gameObject);
		}

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
			
	}
	

}
