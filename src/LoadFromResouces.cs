using UnityEngine;

public class LoadFromResouces : MonoBehaviour {
    
	Texture Mytexture;
	public string nameOfTexture;

	
	    void Awake()
    {
        Renderer renderer = gameObject.GetComponent<Renderer>();
        // nameOfTexture is a path under a Resources folder. If nothing loads, or it is not a
        // Texture, the material gets null.
        Mytexture = Resources.Load(nameOfTexture) as Texture;
        GetComponent<Renderer>().material.mainTexture = Mytexture;
    }

    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
