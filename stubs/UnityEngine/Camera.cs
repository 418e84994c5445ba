// Stand-in for Unity's Camera: nothing is rendered; it keeps its field of view.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60.0f;
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
	}
}
