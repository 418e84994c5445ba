/*
 * Holds inspector data only: an attacker object, a count and a pin index.
 */
using UnityEngine;

[System.Serializable]
public class attack_spline : MonoBehaviour
{
	// -1: not pinned
	public int pin_index = -1;
	public GameObject attacker;
	public int attacker_count;
}
