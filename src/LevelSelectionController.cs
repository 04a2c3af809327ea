/*
 * Declares ray and raycast fields, and its Start and Update are empty.
 */
using UnityEngine;

public class LevelSelectionController : MonoBehaviour 
{
	Vector3 worldPos;
	RaycastHit hit;
	public Ray ray;
	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
