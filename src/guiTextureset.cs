using UnityEngine;

public class guiTextureset : MonoBehaviour 
	
{
	void Awake()
	{
    Rect r = GetComponent<GUITexture>().pixelInset;

    r.width  *= Screen.height / 470.0f;
    r.height *= Screen.height / 470.0f;

    r.x = -r.width/2;
    r.y = -r.height/2;
 
    GetComponent<GUITexture>().pixelInset = r;
	}
	

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	

}
