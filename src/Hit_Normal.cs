/*
 * Plays hit audio at the impact point, then runs the base handling without applying damage.
 */
using UnityEngine;
 
public class Hit_Normal : AS_BulletHiter 
{
    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
		AddAudio(hit.point);
		// Base class call
		base.OnHit(hit, bullet);
	}
}
