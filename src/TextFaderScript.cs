using UnityEngine;
using UnityEngine.UI;

public class TextFaderScript : MonoBehaviour {
    Text myText;
    public float alphaValStart;
    public float fadingSpeed;
    public float timerOfFadeStart;
    bool startFade;
    public GameObject TextGO;
	// Use this for initialization
	void Start () {
        
        myText = TextGO.gameObject.GetComponent<Text>();
        myText.color = new Color(myText.color.r, myText.color.g, myText.color.b, alphaValStart);
        Invoke("FadeTrue", timerOfFadeStart);
	}

    void OnEnable()
    {
        
        myText = TextGO.gameObject.GetComponent<Text>();
        myText.color = new Color(myText.color.r, myText.color.g, myText.color.b, alphaValStart);
        Invoke("FadeTrue", timerOfFadeStart);
    }
	// Update is called once per frame
	void Update () {
        // Alpha rises by fadingSpeed per second once FadeTrue has run. With fadingSpeed 0.5 it
        // goes from 0 to 1 in about two seconds.
        if (myText.color.a < 1 && startFade)
            myText.color += new Color(0.0f, 0.0f, 0.0f, Time.deltaTime * fadingSpeed);
	}
    void FadeTrue()
    {
        startFade = true;
    }
    /// <summary>
    /// Restores the starting alpha and stops the fade, so the next enable fades in after its delay again.
    /// </summary>
    void OnDisable()
    {
        myText.color = new Color(myText.color.r, myText.color.g, myText.color.b, alphaValStart);
        startFade = false;
    }
}
