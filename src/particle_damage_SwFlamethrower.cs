/*
 * Sends damage to any object its particles hit, with the weapon type set to flame only for that
 * call.
 */
using UnityEngine;

public class particle_damage_SwFlamethrower : MonoBehaviour 
{
	public float				damage;

	public void OnParticleCollision(GameObject other)
	{
		globals.s_weapon_type = eStatsWeaponType.SWT_FLAME;
		other.SendMessage("OnDamage", damage, SendMessageOptions.DontRequireReceiver);
		globals.s_weapon_type = eStatsWeaponType.SWT_NONE;
	}
}
