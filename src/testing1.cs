using UnityEngine;

public class testing1 : MonoBehaviour 
	
{

	public Transform deadBody;
	// Use this for initialization
	void Start () 
	
	{
		Transform []allTransforms = deadBody.gameObject.GetComponentsInChildren<Transform>();

		foreach(Transform thisChild in allTransforms)
		{
			if (thisChild.gameObject.name == "commanche_propeller")
				{
					print ("name" + thisChild.gameObject.name);
				}
		}
	}
	
	// Update is called once per frame
	void Update () 
	
	{
		
	

		
	}
	

}
