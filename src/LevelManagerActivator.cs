/*
 * Awake turns on the first entry of AllLevels, which must exist.
 */
using UnityEngine;

public class LevelManagerActivator : MonoBehaviour 
{
	public GameObject[] AllLevels;
	void Awake () 
	{
		AllLevels[0].SetActive(true);
	}
	void Start () 
	{
	}
	void Update () 
	{
	}
}
