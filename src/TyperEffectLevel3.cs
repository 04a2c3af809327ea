/*
 * Types three messages into a UI Text one letter at a time, with a pause between messages. When
 * the sound and music settings allow, it also turns on a matching voice prompt and the background
 * music object. TypeText appends letters to textAdded. When the shown text equals message1 or
 * message2, it swaps in the next message and schedules CallAgain, which clears the text, turns on
 * the next voice prompt and starts TypeText again. The swap works because the running foreach
 * keeps the character array it took at the start, so reassigning message only affects the next
 * run.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using UnityEngine.UI;
public class TyperEffectLevel3 : MonoBehaviour {

	//the message to display
	public string message; public string message1; public string message2; public string message3;
    public AudioClip sound;
    public string textAdded;

    public Text AllText;

	//speed at which the letters appear
	public float letterPause = 0.2f;
    public float giveControlTimer = 1;
    public float stopTimerTyperMsgEnd = 1;

    public GameObject canvas;

    public GameObject TypingSoundGO;

    public GameObject MusicBGBinocularAnim;
    public GameObject BGEnvSoundGO;
	
	


    public GameObject[] voicePrompts;

    void Start()
    {
        message = message1;
        StartCoroutine(TypeText());
		#region "If music is on Start..."
        Invoke("starttypingSound", 0.4f);
        #endregion
        // WaitForSeconds runs on scaled time, so typing would stall if timeScale were 0.
        Time.timeScale = 1;
        if (PlayerPrefs.GetString("AdsFree") == "False") ;
    }

    IEnumerator TypeText()
    {
        foreach (char letter in message.ToCharArray())
        {

            textAdded += letter;
            AllText.text = textAdded;
            if (textAdded == message1)
            {
                message = message2;
                Invoke("CallAgain", stopTimerTyperMsgEnd);
            }
            if (textAdded == message2)
            {
                message = message3;
                Invoke("CallAgain", stopTimerTyperMsgEnd);
                print("ithy aa gya");
            }
            if (textAdded == message3)
            {
                print("ithy aa gya");
                message = string.Empty;
            }
            yield return new WaitForSeconds(letterPause);
        }
    }

    /// <summary>
    /// Starts at 1 because starttypingSound plays voicePrompts[0] along with the first message.
    /// </summary>
    int vpNum = 1;
    void CallAgain()
    {
        textAdded = string.Empty;
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            voicePrompts[vpNum].SetActive(true);
        }
        vpNum++;
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            MusicBGBinocularAnim.SetActive(true);
        }

        StartCoroutine(TypeText());
    }

    void starttypingSound()
    {
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            voicePrompts[0].SetActive(true);
        }
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            MusicBGBinocularAnim.SetActive(true);
        }
    }
    void offit()
    {
        canvas.SetActive(false);
    }
}
