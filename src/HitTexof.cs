/*
 * Hides this object's UI Image one second after it becomes enabled, and chk stops repeated
 * scheduling in the meantime.
 */
using UnityEngine;

public class HitTexof : MonoBehaviour {
	bool chk;
	void Start () {
	
	}
	
	void Update () {
		if(gameObject.GetComponent<UnityEngine.UI.Image>().enabled && !chk) {
			chk=true;
			Invoke("dis",1);
		}
	}
	void dis()
	{
		gameObject.GetComponent<UnityEngine.UI.Image>().enabled=false;
		chk=false;
	}
}
