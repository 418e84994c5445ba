/*
 * Tests the particle and effect components. mesh_waves moves a mesh's vertex heights;
 * particle_damage hurts the player with enemy particles; the flame and gun collision handlers pass
 * damage to a Probe; particle_emit and particle_simulate drive emitters. Flak and Waves build
 * their objects through Scene.Add, so all fields are set before the object is activated. Level
 * puts the player at z 10, and the particle positions are measured against that.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ParticleTests : Scene
{
	// Enemy particles at _z on the player's path, dealing 10.
	static particle_damage Flak(explosion _hit, params float[] _z)
	{
		return Add<particle_damage>("Flak", d =>
		{
			d.damage = 10;
			d.explosion_hit = _hit;
			ParticleEmitter em = d.gameObject.AddComponent<ParticleEmitter>();
			// Emission is off, so the only particles are the ones given here, each at y -2 like
			// the player.
			em.emit = false;
			em.particles = _z.Select(z => new Particle { position = new Vector3(0, -2, z), energy = 3 }).ToArray();
		});
	}

	static Mesh Waves(int _vertices)
	{
		Mesh mesh = new Mesh();
		// Vertex i sits at (i, 0, 2i), so neighbouring vertices are 2 units apart in z.
		mesh.vertices = Enumerable.Range(0, _vertices).Select(i => new Vector3(i, 0, 2 * i)).ToArray();
		Add<mesh_waves>("Water", w =>
		{
			w.waves_heightor = 0.5f;
			w.gameObject.AddComponent<MeshFilter>().sharedMesh = mesh;
		});
		return mesh;
	}

	[Fact]
	public void WavesMoveVerticesBySineTableTimesHeight()
	{
		Mesh mesh = Waves(2);
		Engine.Frame();
		// 0.02 s at speed 12: 13 degrees; the next vertex 2 rad on: 128.
		Vector3[] v = mesh.vertices;
		Assert.Equal(Mathf.Sin(13 * Mathf.Deg2Rad) * 0.5f, v[0].y, 5);
		Assert.Equal(Mathf.Sin(128 * Mathf.Deg2Rad) * 0.5f, v[1].y, 5);
		Assert.True(v[1].x == 1 && v[1].z == 2 && mesh.normals.Length == 2);
	}

	[Fact]
	public void WavesOfALargeMeshKeepRunningForFifteenSeconds()
	{
		Mesh mesh = Waves(2000);
		// 750 frames at 0.02 s make 15 seconds, and every height must stay within the wave height
		// of 0.5.
		Engine.Frames(750);
		Assert.All(mesh.vertices, v => Assert.InRange(v.y, -0.5f, 0.5f));
	}

	[Fact]
	public void EnemyParticlesNearPlayerHurtOncePerFrameAndDie()
	{
		player_controller player = Level();
		explosion hit = Add<explosion>("Hit");
		hit.gameObject.active = false;
		// The particles at 11 and 16 are near the player at 10; the one at 100 is not.
		ParticleEmitter em = Flak(hit, 11, 16, 100).particleEmitter;
		Engine.Frame();
		// Two near particles take only one 10 off the 100 health, and the hit explosion moves to
		// the first of them, at 11.
		Assert.Equal(90, player.health);
		Assert.True(hit.gameObject.active && hit.transform.position.z == 11);
		Engine.Frame();
		Assert.Equal(90, player.health);
		// A second frame does no more damage: both near particles are gone and only the one at 100
		// is left.
		Assert.Equal(100, Assert.Single(em.particles).position.z);
	}

	[Fact]
	public void ParticleDamageIdleWhilePausedAndOffWhenEmpty()
	{
		player_controller player = Level();
		particle_damage flak = Flak(null, 10);
		// While the world is paused, the particle at 10 neither hurts the player nor is removed.
		player_controller.WorldPause(true);
		Engine.Frame();
		Assert.Equal(100, player.health);
		Assert.Single(flak.particleEmitter.particles);
		flak.particleEmitter.ClearParticles();
		player_controller.WorldPause(false);
		Engine.Frame();
		// Once its emitter is empty and the world runs again, the damage object switches itself
		// off.
		Assert.False(flak.gameObject.active);
	}

	[Fact]
	public void EnemyFlameCollisionHurtsPlayer()
	{
		player_controller player = Level();
		Add<particle_damage_FlameThrower>("EnemyFlame", f => f.damage = 4).SendMessage("OnParticleCollision", player.gameObject);
		// 4 damage taken from 100 health leaves 96.
		Assert.Equal(96, player.health);
	}

	[Fact]
	public void PlayerFlameDamagesTargetAsFlameKill()
	{
		Probe tank = Add<Probe>("Tank");
		Add<particle_damage_SwFlamethrower>("Flame", f => f.damage = 6).SendMessage("OnParticleCollision", tank.gameObject);
		// The probe receives 6 while the weapon type reads flame, and the type is back to none
		// afterwards.
		Assert.Equal("Tank 6 SWT_FLAME", Assert.Single(Probe.s_log));
		Assert.Equal(eStatsWeaponType.SWT_NONE, globals.s_weapon_type);
	}

	[Fact]
	public void PlayerParticlesDamageReceiverAndIgnoreOthers()
	{
		Probe tank = Add<Probe>("Tank");
		particle_damage_player gun = Add<particle_damage_player>("Gun", g => g.damage = 3);
		string log = Log(() =>
		{
			gun.SendMessage("OnParticleCollision", tank.gameObject);
			gun.SendMessage("OnParticleCollision", new GameObject("Rock"));
		});
		Assert.Equal("Tank 3 SWT_NONE", Assert.Single(Probe.s_log));
		// A hit on an object without OnDamage must not write an error to the console.
		Assert.DoesNotContain("Error", log);
	}

	[Fact]
	public void ParticleBurstEmitsForEmitTimeThenSwitchesOff()
	{
		ParticleEmitter em = Emitter("Sparks");
		GameObject cam = new GameObject("ParticleCamera");
		em.gameObject.active = cam.active = false;
		particle_emit burst = Add<particle_emit>("Burst", b =>
		{
			b.particle_emitter = em;
			b.particle_camera = cam;
			// Half a second of emitting, which is 25 frames.
			b.emit_time = 0.5f;
		});
		Engine.Frames(10);
		// Ten frames in, the emitter and its camera are both on and particles exist.
		Assert.True(em.emit && cam.active && em.particles.Length > 0);
		Engine.Frames(20);
		Assert.False(em.emit);
		// By frame 30 emission has stopped, but the emitter object stays on while its particles
		// live out.
		Assert.True(em.gameObject.active);
		Engine.Frames(100);
		// By frame 130 the emitter, the camera and the burst object are all switched off.
		Assert.False(em.gameObject.active || cam.active || burst.gameObject.active);
	}

	[Fact]
	public void ParticleEmitOnDestroyWaitsThenBurstsOrFadesOut()
	{
		ParticleEmitter sparks = Emitter("Sparks"), smoke = Emitter("Smoke");
		sparks.gameObject.active = false;
		particle_emit burst = Add<particle_emit>("Burst", b =>
		{
			b.particle_emitter = sparks;
			b.on_destroy = true;
		});
		particle_emit fade = Add<particle_emit>("Fade", b =>
		{
			b.particle_emitter = smoke;
			b.on_destroy_stop = true;
			b.on_destroy_stop_timer = 1;
		});
		Engine.Frames(5);
		Assert.False(sparks.gameObject.active);
		// Neither burst nor fade does anything before it receives OnDestroyMy.
		burst.SendMessage("OnDestroyMy");
		fade.SendMessage("OnDestroyMy");
		Engine.Frames(25);
		Assert.True(sparks.gameObject.active && sparks.emit && smoke.emit);
		// 25 frames into the one-second stop timer, the smoke's emission rate is partly lowered;
		// 30 frames later emission is off.
		Assert.InRange(smoke.maxEmission, 20, 30);
		Engine.Frames(30);
		Assert.False(smoke.emit);
	}

	[Fact]
	public void PreRunEmitterHoldsParticlesOnFirstFrame()
	{
		ParticleEmitter em = null;
		Add<particle_simulate>("Smoke", s =>
		{
			// Simulating two seconds before the first frame leaves at least 100 particles on that
			// frame.
			s.simulation_time = 2;
			em = s.gameObject.AddComponent<ParticleEmitter>();
		});
		Engine.Frame();
		Assert.True(em.particles.Length >= 100);
	}
}
