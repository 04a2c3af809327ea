using UnityEngine;

public class TyreRotator : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	
	{
		transform.Rotate (50, 0 , 0);
	
	}
	

}
