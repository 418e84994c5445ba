/*
 * Tests the special weapons and the HUD buttons that trigger them. Scene.Weapon builds each weapon
 * with one charge, a flag value and on and off icons, and the weapon is handed to Level. Flags
 * reads the shared weapon flags, which the Scene constructor sets to zero. Tests call
 * ActivateWeapon or tap the button at (30, 30), then check the weapon's objects, its remaining
 * charge, the flags and which icon is drawn.
 */
using UnityEngine;
using Xunit;

public class WeaponTests : Scene
{
	static int Flags
	{
		get { return PlayerSpecialWeapon.s_special_weapons_flags; }
	}

	static PlayerSpecialWeaponFlamethrower Flame(params ParticleEmitter[] _emitters)
	{
		return Weapon<PlayerSpecialWeaponFlamethrower>("flame", 1, w => w.flame_particle_emitters = _emitters);
	}

	[Fact]
	public void FlameTapsToggleEmittersSideOnesOnlyWithSidePlanes()
	{
		ParticleEmitter own = Emitter("Flame"), side = Emitter("SideFlame");
		PlayerSpecialWeaponFlamethrower flame = Flame(own, side);
		Level(flame);
		Engine.Frame();
		// After the first frame both emitters are off and the off icon is drawn.
		Assert.False(own.gameObject.active || side.gameObject.active);
		Assert.True(Drawn("flame_off"));
		Engine.Tap(30, 30);
		Engine.Frame();
		Assert.True(own.gameObject.active && own.emit && Drawn("flame_on"));
		// The side emitter stays off until side planes are activated.
		Assert.False(side.gameObject.active);
		Assert.Equal(1, Flags);
		flame.SidePlanesActivated();
		Assert.True(side.gameObject.active && side.emit);
		flame.SidePlanesDestroyed();
		// Losing the side planes stops only the side emitter.
		Assert.True(own.emit && !side.emit);
		Engine.Tap(30, 30);
		Engine.Frame();
		Assert.False(own.emit);
		// A second tap turns the flame off and clears flag 1.
		Assert.Equal(0, Flags);
		Assert.True(Drawn("flame_off"));
	}

	[Fact]
	public void RocketsUseChargeAndFireOneVolley()
	{
		GameObject[] rockets = { new GameObject("Rocket1"), new GameObject("Rocket2") };
		rockets[0].active = rockets[1].active = false;
		weapons launcher = Add<weapons>("Launcher", l => l.rockets = rockets);
		launcher.transform.position = new Vector3(1, 2, 3);
		PlayerSpecialWeaponRockets weapon = Weapon<PlayerSpecialWeaponRockets>("rockets", 2, w =>
		{
			w.upgrade = 2;
			w.special_weapon_rockets = launcher;
		});
		Level(weapon);
		Engine.Frame();
		weapon.ActivateWeapon();
		// Charge 2 drops to 1. One volley fires both rockets from the launcher's z of 3, and the
		// launcher itself stays off.
		Assert.Equal(1, weapon.upgrade);
		Assert.True(rockets[0].active && rockets[1].active && rockets[1].transform.position.z == 3);
		Assert.False(launcher.gameObject.active);
		// Firing rockets leaves no flag set.
		Assert.Equal(0, Flags);
		Engine.Frame();
		// The off icon is drawn after the next frame.
		Assert.True(Drawn("rockets_off"));
	}

	[Fact]
	public void RocketChargesStopAtZeroWeaponsWithoutObjectsIdle()
	{
		weapons launcher = Add<weapons>("Launcher", l => l.rockets = new GameObject[0]);
		PlayerSpecialWeaponRockets rockets = Weapon<PlayerSpecialWeaponRockets>("rockets", 2, w => w.special_weapon_rockets = launcher);
		PlayerSpecialWeaponRockets unarmed = Weapon<PlayerSpecialWeaponRockets>("unarmed", 4, w => { });
		PlayerSpecialWeaponFlamethrower flame = Flame();
		Level(rockets, unarmed, flame);
		Engine.Frame();
		rockets.ActivateWeapon();
		rockets.ActivateWeapon();
		unarmed.ActivateWeapon();
		flame.ActivateWeapon();
		// Two activations on a single charge stop at 0, not below it.
		Assert.Equal(0, rockets.upgrade);
		// Without a launcher the weapon keeps its charge, and a flamethrower with no emitters sets
		// no flag.
		Assert.Equal(1, unarmed.upgrade);
		Assert.Equal(0, Flags);
	}

	[Fact]
	public void ShieldSphereShowsAndHidesWithSidePlanes()
	{
		GameObject own = new GameObject("Sphere"), side = new GameObject("SideSphere"), glow = new GameObject("Glow");
		glow.transform.parent = own.transform;
		PlayerSpecialWeaponSphere sphere = Weapon<PlayerSpecialWeaponSphere>("sphere", 2, w => w.special_weapon_gos = new[] { own, side });
		player_controller player = Level(sphere);
		Engine.Frame();
		Assert.False(own.active || glow.active || side.active);
		sphere.ActivateWeapon();
		// The glow, a child of the sphere, shows with it; the side sphere waits for side planes.
		Assert.True(own.active && glow.active);
		Assert.False(side.active);
		player.weapon_upgrade_side_planes = 0;
		sphere.SidePlanesActivated();
		Assert.True(side.active);
		sphere.SidePlanesDestroyed();
		Assert.False(side.active);
		sphere.ActivateWeapon();
		// A second activation hides the sphere again and leaves no flag.
		Assert.False(own.active || glow.active);
		Assert.Equal(0, Flags);
	}

	[Fact]
	public void TrailTogglesItsObjectsOnEveryPlane()
	{
		GameObject own = new GameObject("Trail"), side = new GameObject("SideTrail");
		PlayerSpecialWeaponTrail trail = Weapon<PlayerSpecialWeaponTrail>("trail", 4, w => w.special_weapon_gos = new[] { own, side });
		Level(trail).weapon_upgrade_side_planes = 0;
		Engine.Frame();
		Assert.False(own.active || side.active);
		trail.ActivateWeapon();
		// The trail switches all its objects, own and side, together and sets flag 4.
		Assert.True(own.active && side.active);
		Assert.Equal(4, Flags);
		trail.ActivateWeapon();
		Assert.False(own.active || side.active);
	}

	[Fact]
	public void HudDrawsOwnedWeaponsBySavedLayoutAndTapActivates()
	{
		PlayerPrefs.SetInt("buttons_layout", gui_settings.BUTTON_LAYOUT_3_FINGERS_RIGHT);
		PlayerSpecialWeaponRockets lacking = Weapon<PlayerSpecialWeaponRockets>("rockets", 1, w => w.upgrade = 0);
		PlayerSpecialWeaponSphere sphere = Weapon<PlayerSpecialWeaponSphere>("sphere", 2, w => w.special_weapon_gos = new GameObject[0]);
		Level(lacking, sphere);
		Engine.Frame();
		// A weapon with no charge gets no button.
		Assert.False(Drawn("rockets_off"));
		// The three-fingers-right layout puts the sphere button at (265, 205). The tap at (290,
		// 230) falls inside its 50 by 50 square and sets flag 2.
		Assert.Contains("button (265, 205, 50, 50) sphere_off", GUI.s_drawn);
		Engine.Tap(290, 230); // the sphere
		Assert.Equal(2, Flags);
	}
}
