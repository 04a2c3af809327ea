using UnityEngine;

public class SkyboxChanger : MonoBehaviour {

	public Material mySkybox;
	public Color ambientColor;
	/// <summary>
	/// Applies on every enable, so the most recently enabled changer sets the skybox and ambient
	/// color.
	/// </summary>
	void OnEnable () {
		RenderSettings.skybox = mySkybox;
		RenderSettings.ambientSkyColor=ambientColor;
	}


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
