/*
 * Shows or hides a set of GameObjects, with their children, as the sphere special weapon. Entry 0
 * is handled on every activation, and entries from index 1 follow the side planes through the
 * destroyed and activated hooks. ActivateWeapon toggles this weapon's bit in
 * s_special_weapons_flags and sets the objects to match.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerSpecialWeaponSphere : PlayerSpecialWeapon
{
    public GameObject[] special_weapon_gos;

    public override void InitWeapon()
    {
        for ( int i = 0; i < special_weapon_gos.Length; i++ )
        {
            special_weapon_gos[i].SetActiveRecursively(false);
        }
    }
    public override void SidePlanesDestroyed()
    {
        for ( int i = 1; i < special_weapon_gos.Length; i++ )
        {
            special_weapon_gos[i].SetActiveRecursively(false);
        }
    }
    public override void SidePlanesActivated()
    {
        for ( int i = 1; i < special_weapon_gos.Length; i++ )
        {
            special_weapon_gos[i].SetActiveRecursively(true);
        }
    }
    public override void ActivateWeapon()
    {
        s_special_weapons_flags ^= m_weapon_flag;
        player_controller.s_instance.UpdateSpecialWeaponTextures();
        player_controller.s_instance.OnWeaponUpgrade();
        for ( int i = 0; i < special_weapon_gos.Length; i++ )
        {
            // Side-plane objects change only when weapon_upgrade_side_planes is not -1; otherwise
            // they keep their current state.
            if ( i == 0 || player_controller.s_instance.weapon_upgrade_side_planes != -1 )
            {
                special_weapon_gos[i].SetActiveRecursively((s_special_weapons_flags & m_weapon_flag) != 0);
            }
        }
    }
    public override void Main()
    {
        
    }
}
