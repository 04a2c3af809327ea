/*
 * Types a mission briefing into a UI text one character at a time, then hides a canvas. The
 * coroutine appends each character to textAdded and shows it. When the shown text equals one of
 * the three sentences, the buffer is cleared so that the next sentence starts on an empty display.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TyperEffect : MonoBehaviour {
    public float letterPause = 0.2f;
    public AudioClip sound;

    public string message = "Officer, you are going to approach the area from the north. In this mission north side security post of the enemy camp has to be cleared for an easy security breach. Two guards standing and talking to each other, One sitting on ground busy in work, One standing back towards sniper, & One patrolling at small distance.The enemy isn't aware of your presence so take your first shot carefully. Good Luck!";
    public string message2 = "Two guards standing and talking to each other, One sitting on ground busy in work, One standing back towards sniper, & One patrolling at small distance.";
    public string message3 = "The enemy isn't aware of your presence so take your first shot carefully. Good Luck!";
    public string textAdded;
    public Text AllText;
    public GameObject canvas;
    void Start()
    {
        message = "Officer, you are going to approach the area from the north. In this mission north side security post of the enemy camp has to be cleared for an easy security breach. Two guards standing and talking to each other, One sitting on ground busy in work, One standing back towards sniper, & One patrolling at small distance.The enemy isn't aware of your presence so take your first shot carefully. Good Luck!";

        StartCoroutine(TypeText());
    }

    IEnumerator TypeText()
    {

        print("called");
        // ToCharArray copies the string once, so reassigning message inside the loop never changes
        // which characters are typed.
        foreach (char letter in message.ToCharArray())
        {
            textAdded += letter;

            AllText.text = textAdded; 

            if (textAdded == "Officer, you are going to approach the area from the north. In this mission north side security post of the enemy camp has to be cleared for an easy security breach.")
            {
                textAdded = string.Empty;
                message = message2;

            }
            // The leading space is the character after "breach." in the full message, so it
            // becomes the first character of the cleared buffer.
            if (textAdded == " Two guards standing and talking to each other, One sitting on ground busy in work, One standing back towards sniper, & One patrolling at small distance.")
            {
                textAdded = string.Empty;
                message = message3;

            }
            // No space follows "distance." in the full message, so this sentence matches without a
            // leading space. The canvas is then hidden one second later.
            if (textAdded == "The enemy isn't aware of your presence so take your first shot carefully. Good Luck!")
            {
                textAdded = string.Empty;
                message = string.Empty;
                Invoke("offit", 1);

            }
            // Each character waits one frame and then letterPause seconds. At 0.2 seconds, ten
            // characters take about two seconds plus ten frames.
            yield return 0;

            yield return new WaitForSeconds(letterPause);
        }
    }
    void offit()
    {
        canvas.SetActive(false);
    }

}
