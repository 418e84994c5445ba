using UnityEngine;

[System.Serializable]
public class explosion : MonoBehaviour
{
	// The particle emitters on this object play once it is active.
	public virtual void OnExplosion(Vector3 _pos)
	{
		transform.position = _pos;
		gameObject.active = true;
	}
}
