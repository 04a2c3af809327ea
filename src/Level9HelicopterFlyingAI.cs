/*
 * Flies a helicopter through flyingPoints in order, choosing the motion for each leg from the
 * current point's name. It advances to the next point once within 0.5 units, and after the last
 * point Update returns at once.
 */
using UnityEngine;

public class Level9HelicopterFlyingAI : MonoBehaviour 
{
	public Transform[] flyingPoints;
	public float speed;
	private int index;
	public Animator myAnimator;
	
	void Start () 
	{
		myAnimator = GetComponent<Animator>();
	}
	void Update () 
	{
		// The flight ends at the last point: the heli stays there.
		if(index == flyingPoints.Length)
		{
			return;
		}
		// A point with any other name gets no movement. The index then only advances if the
		// helicopter is already within 0.5 units of that point.
		if(flyingPoints[index].name == "up")
		{
			TranslateUpward();
		}
		
		else if(flyingPoints[index].name == "rightforward")
		{
			TurnRightToward();
			myAnimator.SetInteger("AnimValue", 1);
		}

		else if(flyingPoints[index].name == "forward")
		{
			myAnimator.SetInteger("AnimValue", 1);
			TranslateForward();

		}
		print (Vector3.Distance(transform.position,flyingPoints[index].transform.position));
		if(Vector3.Distance(transform.position,flyingPoints[index].transform.position)< 0.5f)
		{	
			index++;
		}
	}
	void TranslateUpward()
	{
		// This moves along local y only, so an "up" point is reached only when it lies within 0.5
		// units of that vertical path.
		transform.Translate(0,Time.deltaTime*1.5f, 0);
	}
	void TranslateForward()
	{
		print ("coming here");
		// Moves 5 local units a second, scaled by frame time like the other moves.
		transform.Translate(0,0, Time.deltaTime*5);
	}
	void TurnRightToward()
	{
		transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(flyingPoints[index].transform.position - transform.position),Time.deltaTime*0.5f);
		// Keeps only the yaw, so a target that is higher or lower does not tilt the helicopter.
		transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, 0);
		transform.Translate(0,0,Time.deltaTime*3.0f);
	}
}
