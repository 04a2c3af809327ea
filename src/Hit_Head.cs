/*
 * Passes triple bullet damage, with 2 as the last argument, to the root's Status, then plays hit
 * audio and runs the base handling.
 */
using UnityEngine;
 
public class Hit_Head : AS_BulletHiter 
{
    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
		// Apply damage
		if (RootObject.GetComponent<Status>())
		{
			RootObject.GetComponent<Status>().ApplyDamage(bullet.Damage * 3, bullet.transform.forward * bullet.HitForce,2);
		}
		
		AddAudio(hit.point);
		
		
		// Base class call
		base.OnHit(hit, bullet);
	}
}
