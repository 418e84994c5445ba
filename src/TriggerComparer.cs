using UnityEngine;

/// <summary>
/// Orders trigger Transforms by z, nearest first.
/// </summary>
[System.Serializable]
public class TriggerComparer : System.Collections.IComparer
{
	public virtual int Compare(object trA, object trB)
	{
		return (trA as Transform).position.z.CompareTo((trB as Transform).position.z);
	}
}
