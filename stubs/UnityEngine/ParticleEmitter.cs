// Stand-in for Unity's legacy ParticleEmitter: while `emit` is on it adds particles at its
// position, (minEmission + maxEmission) / 2 a second; each lives a few seconds of energy.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Particle
	{
		public Vector3 position;
		public float energy;
	}

	public class ParticleEmitter : Component
	{
		private const float k_energy = 3.0f;

		public bool emit = true;
		public float minEmission = 50;
		public float maxEmission = 50;

		private List<Particle> m_particles = new List<Particle>();
		private float m_to_emit;

		/// <summary>
		/// A copy; set it to write changed particles back.
		/// </summary>
		public Particle[] particles
		{
			get { return m_particles.ToArray(); }
			set { m_particles = new List<Particle>( value ); }
		}

		public void ClearParticles()
		{
			m_particles.Clear();
		}

		/// <summary>
		/// Ages the particles by _seconds, drops the spent ones and emits what _seconds bring.
		/// </summary>
		public void Simulate( float _seconds )
		{
			for ( int i = 0; i < m_particles.Count; ++i )
			{
				Particle p = m_particles[ i ];
				p.energy -= _seconds;
				m_particles[ i ] = p;
			}
			m_particles.RemoveAll( p => p.energy <= 0 );
			if ( !emit )
				return;
			m_to_emit += _seconds * ( minEmission + maxEmission ) * 0.5f;
			for ( ; m_to_emit >= 1; --m_to_emit )
			{
				Particle p = new Particle();
				p.position = transform.position;
				p.energy = k_energy;
				m_particles.Add( p );
			}
		}
	}
}
