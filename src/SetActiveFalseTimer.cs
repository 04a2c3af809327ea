using UnityEngine;

public class SetActiveFalseTimer : MonoBehaviour {

	public float timer;
	/// <summary>
	/// Runs on every enable, so the object hides itself timer seconds after each activation.
	/// </summary>
	void OnEnable () {
		Invoke ("SetFalse", timer);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void SetFalse () {
		gameObject.SetActive (false);
	}
}
