/*
 * Runs one emission burst. It activates the emitter and the optional camera, emits for emit_time,
 * waits two more seconds, then deactivates them and either this object or this component. When
 * on_destroy or on_destroy_stop is set, Start disables Update, so the burst or stop runs only
 * through OnDestroyMy.
 */
using UnityEngine;
using System.Collections;

public class particle_emit : MonoBehaviour 
{
	public GameObject 	particle_camera;
	public ParticleEmitter particle_emitter;
	public float		emit_time = 1.0f;

	public bool			on_destroy;
	public bool			on_destroy_stop;
	public float        on_destroy_stop_timer;

	public bool			deactivate_self = true;

	private bool		m_emitted;

	public void Start()
	{
		if (on_destroy || on_destroy_stop)
		{
			enabled = false;
		}
	}

	public void Update()
	{
		if (!m_emitted)
		{
			// m_emitted stops a second coroutine from starting while one runs; it resets at the
			// end, so a re-enabled component emits again.
			StartCoroutine(OnEmitParticle());
		}
	}

	public IEnumerator OnEmitParticle()
	{
		m_emitted = true;

		if (particle_camera)
		{
			particle_camera.active = true;
		}

		particle_emitter.gameObject.active = true;

		particle_emitter.emit = true;
		yield return new WaitForSeconds(emit_time);
		particle_emitter.emit = false;
		// Two more seconds pass after emission stops before the emitter object is deactivated.
		yield return new WaitForSeconds(2);

		particle_emitter.gameObject.active = false;

		if (particle_camera)
		{
			particle_camera.active = false;
		}

		m_emitted = false;

		if (deactivate_self)
		{
			gameObject.active = false;
		}
		else
		{
			enabled = false;
		}
	}

	public void OnDestroyMy()
	{
		if (!m_emitted)
		{
			if (on_destroy)
			{
				StartCoroutine(OnEmitParticle());
			}
			else if (on_destroy_stop)
			{
				// A zero timer stops emission at once, which also keeps SmoothStop from dividing
				// by zero.
				if (on_destroy_stop_timer != 0)
				{
					StartCoroutine(SmoothStop());
				}
				else
				{
					particle_emitter.emit = false;
				}
			}
		}
	}

	public IEnumerator SmoothStop()
	{
		float emit_stop_timer = on_destroy_stop_timer;

		float start_emission = particle_emitter.maxEmission;
		
		while (emit_stop_timer > 0)
		{			
			// Emission drops linearly from the starting maximum to 0; with a 2 s timer, both min
			// and max are half the start value after 1 s.
			particle_emitter.minEmission = Mathf.Lerp(0, start_emission, emit_stop_timer / on_destroy_stop_timer);
			particle_emitter.maxEmission = particle_emitter.minEmission;
			emit_stop_timer -= Time.deltaTime;
			yield return null;
		}
		
		particle_emitter.emit = false;
	}
}
