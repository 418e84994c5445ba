/*
 * Damages the player on every particle collision, whatever object was hit.
 */
using UnityEngine;

public class particle_damage_FlameThrower : MonoBehaviour 
{
	public float				damage;

	public void OnParticleCollision(GameObject other)
	{
		player_controller.s_instance.OnDamage(damage);
	}
}
