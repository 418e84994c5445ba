using UnityEngine;

/// <summary>
/// Moves the camera along straight segments through the nodes in duration seconds, each segment
/// taking an equal share; camera_movement drives it through UpdateInternal.
/// </summary>
[System.Serializable]
public class SplineControllerEx : MonoBehaviour
{
	public Transform[] nodes;
	public float duration;

	private float m_time = 0.0f;

	public virtual void OnSplineStart()
	{
		m_time = 0.0f;
	}

	public virtual void UpdateInternal()
	{
		m_time += Time.deltaTime;
		float t = Mathf.Clamp(m_time / duration, 0.0f, 1.0f) * (nodes.Length - 1);
		int ix = Mathf.Min((int)t, nodes.Length - 2);
		transform.position = Vector3.Lerp(nodes[ix].position, nodes[ix + 1].position, t - ix);

		// camera_movement leaves the spline on this message and stops calling here.
		if (m_time >= duration)
			gameObject.SendMessage("OnSplineFinished");
	}
}
