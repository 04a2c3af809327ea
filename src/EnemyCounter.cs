/*
 * Component with empty Start and Update, so it has no effect at runtime.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyCounter : MonoBehaviour 
{
	

	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
