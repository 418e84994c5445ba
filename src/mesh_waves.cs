using UnityEngine;

public class mesh_waves : MonoBehaviour 
{
	public float				waves_heightor = 0.25f;
	public float				waves_speedor = 12.0f;

	private float[]				sin_table;

	public void Start()
	{
		// Lookup table of sine at whole degrees, 0 to 359.
		sin_table = new float[360];
		for (int i=0; i<360; ++i)
		{
			sin_table[i] = Mathf.Sin(Mathf.Deg2Rad * i);
		}
	}

	public void Update () 
	{
		// This edits the shared mesh, so every object using it waves together.
		Mesh mesh = (GetComponent(typeof(MeshFilter)) as MeshFilter).sharedMesh;

		Vector3[] vertices = mesh.vertices;
		Vector3[] normals = mesh.normals;

		for (int i = 0 ; i < vertices.Length ; i++)
		{
			// Phase is wrapped into [0, 2π] radians and then floored to a whole degree, 360 wrapping
			// to 0, as the table index. Each vertex is offset by 2 radians, so neighbours move out
			// of step.
			vertices[i].y = sin_table[(int)Mathf.Floor(Mathf.Rad2Deg * Mathf.Repeat(waves_speedor * Time.time + i * 2.0f, 360.0f * Mathf.Deg2Rad)) % 360] * waves_heightor;
		}

		mesh.vertices = vertices;
		// Normals are recomputed every frame so lighting follows the displaced surface.
		mesh.RecalculateNormals();
	}
}
