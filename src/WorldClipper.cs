using UnityEngine;

/// <summary>
/// Marks the world clipper (tag "Cell"): only triggers beyond it in z are camera triggers.
/// </summary>
[System.Serializable]
public class WorldClipper : MonoBehaviour
{
}
