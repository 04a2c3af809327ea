/*
 * Fades a light after Delay seconds at Down intensity units per second, holding it at zero.
 */
using UnityEngine;


public class csLightControl : MonoBehaviour
{
	public Light _lihgt;
	public float Delay = 0.5f;
	public float Down = 1;
	private float _time;
	
	void Update()
	{
		_time += Time.deltaTime;
		
		if(_time > Delay)
		{
			if(_lihgt.intensity > 0)
			{
				_lihgt.intensity -= Time.deltaTime * Down;
			}
			
			if(_lihgt.intensity <= 0)
			{
				_lihgt.intensity = 0;
			}			
		}
	}
}
