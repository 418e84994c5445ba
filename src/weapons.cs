using UnityEngine;
using System.Collections;

[System.Serializable]
public class weapons : MonoBehaviour
{
	public GameObject[] rockets;

	// The whole volley fires before the first yield, since the caller deactivates this object
	// straight after starting it.
	public virtual IEnumerator SpreadCannonFire()
	{
		for (int i = 0; i < rockets.Length; ++i)
		{
			rockets[i].transform.position = transform.position;
			rockets[i].active = true;
		}
		yield return null;
	}
}
