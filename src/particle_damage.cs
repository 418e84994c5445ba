/*
 * Hurts the player when any particle from this object's emitter comes within 7 units, checking
 * every particle each LateUpdate.
 */
using UnityEngine;

public class particle_damage : MonoBehaviour 
{
	public GameObject				particle_explosion;
	public explosion				explosion_hit;
	public float					damage;

	private ParticleEmitter			m_particle_emitter;

	public void Awake()
	{
		m_particle_emitter = particleEmitter;
		Destroy(gameObject.GetComponent("WorldParticleCollider"));
	}

	public void LateUpdate()
	{
		// Paused frames are skipped.
		if (Time.deltaTime == 0)
		{
			return;
		}

		bool hit = false;

		Particle[] particles = m_particle_emitter.particles;
		if (particles.Length == 0)
		{
			// With no live particles left, the object deactivates itself.
			gameObject.active = false;
			return;
		}

		for (int n = 0 ; n < particles.Length ; n++)
		{
			Particle p = particles[n];

			Vector3 particle_pos = p.position;
			
			if ((player_controller.s_player_pos - particle_pos).sqrMagnitude < 7 * 7)
			{
				// Damage and the hit explosion happen at most once per frame, however many
				// particles are close.
				if (!hit)
				{
					hit = true;
					player_controller.s_instance.OnDamage(damage);

					if (explosion_hit)
					{
						explosion_hit.OnExplosion(player_controller.s_player_pos);
					}
				}

				// Each close particle gets zero energy, which removes it once the array is written
				// back below.
				particles[n].energy = 0;
			}
		}
		if (hit)
		{
			m_particle_emitter.particles = particles;			
		}
	}
}
