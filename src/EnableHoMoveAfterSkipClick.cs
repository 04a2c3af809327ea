/*
 * Each frame, once BinocAnimSkipBtn.skipClicked is set, enables this object's hoMove and then
 * removes this component.
 */
using UnityEngine;

public class EnableHoMoveAfterSkipClick : MonoBehaviour 
{
	void Start () 
	{
	}
	
	void Update () 
	{
		if(BinocAnimSkipBtn.skipClicked)
		{
			gameObject.GetComponent<hoMove>().enabled = true;
			Destroy(this);
		}
	}
}
