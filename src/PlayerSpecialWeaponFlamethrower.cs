/*
 * Drives the flamethrower special weapon by switching particle emitters on and off. Emitter 0
 * belongs to the player's own plane, and the rest follow the side planes, which is why the
 * side-plane hooks loop from index 1. ActivateWeapon flips this weapon's bit in the shared
 * s_special_weapons_flags and then sets emission to match the new bit.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerSpecialWeaponFlamethrower : PlayerSpecialWeapon
{
    public ParticleEmitter[] flame_particle_emitters;

    public override void InitWeapon()
    {
        
        // Every emitter starts hidden and empty, so nothing shows until ActivateWeapon turns
        // emission on.
        for ( int i = 0; i < flame_particle_emitters.Length; i++ )
        {
            flame_particle_emitters[i].gameObject.active = false;
            flame_particle_emitters[i].ClearParticles();
        }
    }
    public override void SidePlanesDestroyed()
    {
        for ( int i = 1; i < flame_particle_emitters.Length; i++ )
        {
            flame_particle_emitters[i].emit = false;
        }
    }
    public override void SidePlanesActivated()
    {
        for ( int i = 1; i < flame_particle_emitters.Length; i++ )
        {
            if ( !flame_particle_emitters[i].gameObject.active )
            {
                flame_particle_emitters[i].gameObject.active = true;
            }
            
            flame_particle_emitters[i].emit = true;
        }
    }
    public override void ActivateWeapon()
    {
        // With no emitters, the method returns before the flag is flipped, so the weapon state
        // stays unchanged.
        if ( flame_particle_emitters.Length == 0 )
        {
            return;
        }
        
        PlatformUtils.LockFingerId();
        PlatformUtils.ClearDoubleTapTimer();
        // XOR toggles the bit, so a second activation switches the weapon back off.
        s_special_weapons_flags ^= m_weapon_flag;
        player_controller.s_instance.UpdateSpecialWeaponTextures();
        player_controller.s_instance.OnWeaponUpgrade();
        if ( (s_special_weapons_flags & m_weapon_flag) != 0 )
        {
            for ( int i = 0; i < flame_particle_emitters.Length; i++ )
            {
                // Side-plane emitters start only when weapon_upgrade_side_planes is not -1.
                if ( i == 0 || player_controller.s_instance.weapon_upgrade_side_planes != -1 )
                {
                    if ( !flame_particle_emitters[i].gameObject.active )
                    {
                        flame_particle_emitters[i].gameObject.active = true;
                    }
                    
                    flame_particle_emitters[i].emit = true;
                }
            }
        }
        else
        {
            for ( int i = 0; i < flame_particle_emitters.Length; i++ )
            {
                flame_particle_emitters[i].emit = false;
            }
        }
    }
    public override void Main()
    {
        
    }
}
