using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Class Setup properties for the message that will be sent to the target object.
/// Set the 'Parameters' fields with the desired values.
/// </summary>	
[System.Serializable]
public class MessageOptions
{
	//Makes the variables appear in the Inspector
	
	//Message's string												
	public List<string> message = new List<string>();	

	//An Enum to select the type of value that will be sent
	public enum ValueType{None, Object, Text, Numeric, Vector2, Vector3};	
	/// <summary>
	/// Lists start empty rather than null, and nothing here keeps their lengths equal.
	/// </summary>
	public List<ValueType> type = new List<ValueType>();	

	//Parameters to send
	public List<Object> obj = new List<Object>();			
	public List<string> text = new List<string>();			
	public List<float> num = new List<float>();	
	public List<Vector2> vect2 = new List<Vector2>();	
	public List<Vector3> vect3 = new List<Vector3>();	
}
