using UnityEngine;

public class GObuttons : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseUp(){
		if (gameObject.name == "CancelBtn") {
			GameObject.Find ("StoreController").GetComponent<StoreController> ().cancelClicked ();
		}
		else if (gameObject.name == "GetCoinsBtn") {
			GameObject.Find ("StoreController").GetComponent<StoreController> ().GetCoinsClicked ();
		}
	}

}
