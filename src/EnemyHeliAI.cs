/*
 * Drives an enemy helicopter along one of two hoMove paths, chosen at random on Awake. Movement
 * and its audio start once FPSInputController.firstFire is set. Each frame it checks whether the
 * helicopter is within 1 unit of target1 or target2. Inside that range, and while the game is not
 * over, it turns on the fire effects and the health-damage object. Otherwise, and after game over,
 * the damage and fire sound are switched off.
 */
using UnityEngine;

public class EnemyHeliAI : MonoBehaviour 
{
	public GameObject[] HeliMovePoints;
	public int currentPoint;
	public float heliMovmentSpeed;
	private bool moveTrue;
	public GameObject player;

	public GameObject fireEffect1;
	public GameObject fireEffect3;
	public GameObject fireEffect2;
	public GameObject target1;
	public GameObject target2;

	public PathManager pathcon1;
	public PathManager pathcon2;



	public GameObject healthDecreaser;
	public GameObject fireSound;


	void Awake () 
	{
		// Integer Random.Range excludes the upper bound, so this yields 0 or 1 and each path has
		// equal odds.
		if(Random.Range(0, 2) == 1)
		{
			gameObject.GetComponent<hoMove>().pathContainer = pathcon1;
		}
		else
		{
			gameObject.GetComponent<hoMove>().pathContainer = pathcon2;
		}
	}


	void Start () 
	{

	}
	
	void Update () 
	{
		if(FPSInputController.firstFire)
		{
			gameObject.GetComponent<hoMove>().enabled = true;
			// Sound is gated on the stored string being exactly "True"; any other value, or no key
			// at all, leaves audio off.
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{
				gameObject.GetComponent<AudioSource>().enabled = true;
			}
		}

	// Both targets must be assigned, since each frame reads their positions; the damage object is
	// active only while the helicopter is inside either 1-unit radius.
	if((Vector3.Distance(transform.position , target1.transform.position) < 1) || (Vector3.Distance(transform.position , target2.transform.position) < 1))
		{

			if(GameController.isGameOver == false)
			{
		
			fireEffect1.SetActive(true);
			fireEffect2.SetActive(true);
			fireEffect3.SetActive(true);
				healthDecreaser.SetActive(true);
				if(PlayerPrefs.GetString("SoundOn") == "True" && GameController.isGameOver == false)
				{
					fireSound.GetComponent<AudioSource>().enabled = true;
				}
				else
				{
					fireSound.GetComponent<AudioSource>().enabled = false;				
				}


			}
			else
			{
				healthDecreaser.SetActive(false);
			}
		}
			else
			{
				healthDecreaser.SetActive(false);
			}


		// This runs after the branch above, so game over silences the fire sound in the same frame
		// even if the helicopter is still at a target.
		if(GameController.isGameOver == true)
		{
			fireSound.GetComponent<AudioSource>().enabled = false;
		}

	}
}
