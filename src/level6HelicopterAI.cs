/*
 * Flies a helicopter through an ordered list of waypoints. It picks its motion from each
 * waypoint's name and sets the animator's AnimValue to match. Update moves toward
 * FlyingPoints[pointIndex] and advances the index once within 0.5 units; after the last point it
 * does nothing more.
 */
using UnityEngine;

public class level6HelicopterAI : MonoBehaviour 
	
{

    public GameObject[] FlyingPoints;
    public int pointIndex;

    public Animator myAnimator;
	
	
	// Use this for initialization
	void Start () 
	
	{
	   
        myAnimator.enabled = true;
        myAnimator.SetInteger("AnimValue", 0);
	}
	
	// Update is called once per frame
	void Update () 
	
	{
        // The flight ends at the last point: the heli stays there.
        if (pointIndex == FlyingPoints.Length)
        {
            return;
        }
        // A point with any other name gets no motion, so the helicopter only passes it if it is
        // already within 0.5 units.
        if (FlyingPoints[pointIndex].name == "up")
        {
            TranslateUpward();
        }
        if (FlyingPoints[pointIndex].name == "leftforward")
        {
            TurnLeftToward();
            myAnimator.SetInteger("AnimValue", 2);
        }
        if (FlyingPoints[pointIndex].name == "forward")
        {
            myAnimator.SetInteger("AnimValue", 1);
            TranslateForward();
        }

        if (Vector3.Distance(transform.position, FlyingPoints[pointIndex].transform.position) < 0.5)
        {
            pointIndex++;
        }
	}


    void TranslateUpward()
    {
        // Climbs 1.5 units per second along its local up axis.
        transform.Translate(0, Time.deltaTime * 1.5f, 0); 
    }

    void TranslateForward()
    {
        transform.Translate(0, 0, Time.deltaTime * 10);
    }

    void TurnLeftToward()
    {
      
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(FlyingPoints[pointIndex].transform.localPosition - transform.position), Time.deltaTime * 1);
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        transform.Translate(0, 0, Time.deltaTime * 3);
       
    }

    void TurnRightToward()
    {

        // Turns like TurnLeftToward but at half the rate and without moving forward.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(FlyingPoints[pointIndex].transform.localPosition - transform.position), Time.deltaTime * 0.5f);
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

    }
}
