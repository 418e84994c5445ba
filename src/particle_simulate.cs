/*
 * On start, advances the attached emitter by simulation_time one-second steps, so it already has
 * particles when first seen.
 */
using UnityEngine;

public class particle_simulate : MonoBehaviour 
{
	public int				simulation_time = 1;

	private ParticleEmitter	m_emitter;

	public void Start()
	{
		m_emitter = particleEmitter;
		if (simulation_time != 0 && m_emitter)
		{
			for (int i = 0; i < simulation_time; ++i)
			{
				m_emitter.Simulate(1);
			}
		}
	}
}
