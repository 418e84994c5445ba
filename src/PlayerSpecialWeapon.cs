using UnityEngine;

/// <summary>
/// Base of the player's special weapons; player_controller calls the hooks, which each weapon
/// overrides.
/// </summary>
[System.Serializable]
public class PlayerSpecialWeapon : MonoBehaviour
{
	// one bit per special weapon that is on
	public static int s_special_weapons_flags = 0;

	public int m_weapon_flag;
	// level or charges; 0: the player lacks this weapon
	public int upgrade;
	// HUD button icons
	public Texture button_texture_off;
	public Texture button_texture_on;

	public virtual void InitWeapon() {}
	public virtual void SidePlanesDestroyed() {}
	public virtual void SidePlanesActivated() {}
	public virtual void ActivateWeapon() {}
	public virtual void Main() {}
}
