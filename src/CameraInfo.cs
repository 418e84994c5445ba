using UnityEngine;

/// <summary>
/// A camera pose and field of view, set in the inspector.
/// </summary>
[System.Serializable]
public class CameraInfo
{
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public float field_of_view = 60.0f;

	public virtual void ApplyToCamera(Camera _cam)
	{
		_cam.transform.position = position;
		_cam.transform.rotation = rotation;
		_cam.fieldOfView = field_of_view;
	}
}
