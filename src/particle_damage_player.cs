/*
 * Sends OnDamage with the damage amount to any object its particles hit; objects without a
 * receiver are ignored.
 */
using UnityEngine;

public class particle_damage_player : MonoBehaviour 
{
	public GameObject			particle_explosion;
	public explosion			explosion_hit;
	public float				damage;

	public void OnParticleCollision(GameObject other)
	{
		other.SendMessage("OnDamage", damage, SendMessageOptions.DontRequireReceiver);
	}
}
