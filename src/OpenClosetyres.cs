using UnityEngine;

public class OpenClosetyres : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	/// <summary>
	/// Unity accepts these trigger messages without a Collider parameter.
	/// </summary>
	void OnTriggerEnter()
	{

	}
	void OnTriggerExit ()
	{
	
	}
}
