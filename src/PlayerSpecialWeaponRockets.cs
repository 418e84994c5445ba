/*
 * Fires the rockets special weapon as a one-shot burst. It spends one upgrade level, floored at 0
 * so that 0 stays 0, and sets this weapon's flag only while SpreadCannonFire is started, clearing
 * it again before the textures update.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerSpecialWeaponRockets : PlayerSpecialWeapon
{
    public weapons special_weapon_rockets;

    public override void ActivateWeapon()
    {
        if ( !special_weapon_rockets )
        {
            return;
        }
        
        PlatformUtils.LockFingerId();
        PlatformUtils.ClearDoubleTapTimer();
        upgrade = Mathf.Max(0, upgrade - 1);
        s_special_weapons_flags |= m_weapon_flag;
        special_weapon_rockets.gameObject.active = true;
        special_weapon_rockets.StartCoroutine_Auto(special_weapon_rockets.SpreadCannonFire());
        special_weapon_rockets.gameObject.active = false;
        s_special_weapons_flags &= ~m_weapon_flag;
        player_controller.s_instance.UpdateSpecialWeaponTextures();
    }
    public override void Main()
    {
        
    }
}
