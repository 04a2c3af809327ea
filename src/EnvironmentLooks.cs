/*
 * At Start, activates one randomly chosen entry of environmentLooksAll. The printed index is a
 * separate random draw, not the one used.
 */
using UnityEngine;

public class EnvironmentLooks : MonoBehaviour 
{
	public GameObject[] environmentLooksAll;

	
	// Use this for initialization
	void Awake ()
	{
	
	}
	
	void Start ()
	{
		print(Random.Range(0, environmentLooksAll.Length));
	
		environmentLooksAll[Random.Range(0, environmentLooksAll.Length)].SetActive(true);


	}

	void Update()
	{
		

	}
}
