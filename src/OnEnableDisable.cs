using UnityEngine;

public class OnEnableDisable : MonoBehaviour {

	public GameObject turnItOnOff;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Mirrors this object's active state onto turnItOnOff, which must be assigned.
	/// </summary>
	void OnEnable()
	{
		turnItOnOff.SetActive(true);
	}
	
	void OnDisable()
	{
		turnItOnOff.SetActive(false);
	}
}
