using UnityEngine;

public class LoadingBarCode : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame x moves 0.1*deltaTime of the way to 1, so it nears but never reaches 1. From
		// 0 at 60 fps, x is about 0.095 after one second.
		gameObject.GetComponent<RectTransform>().localScale=new Vector3(Mathf.Lerp(gameObject.GetComponent<RectTransform>().localScale.x,1,Time.deltaTime*0.1f),1,0);
	}
}
