// Stand-in for Unity's Mesh and MeshFilter: vertices, triangles and per-vertex normals.
namespace UnityEngine
{
	public class Mesh : Object
	{
		private Vector3[] m_vertices = new Vector3[ 0 ];

		public int[] triangles = new int[ 0 ];
		public Vector3[] normals = new Vector3[ 0 ];

		/// <summary>
		/// A copy; set it to change the mesh.
		/// </summary>
		public Vector3[] vertices
		{
			get { return (Vector3[])m_vertices.Clone(); }
			set { m_vertices = (Vector3[])value.Clone(); }
		}

		/// <summary>
		/// Each vertex's normal: the sum of its triangles' normals, normalized.
		/// </summary>
		public void RecalculateNormals()
		{
			normals = new Vector3[ m_vertices.Length ];
			for ( int i = 0; i + 2 < triangles.Length; i += 3 )
			{
				Vector3 a = m_vertices[ triangles[ i ] ];
				Vector3 n = Vector3.Cross( m_vertices[ triangles[ i + 1 ] ] - a, m_vertices[ triangles[ i + 2 ] ] - a );
				for ( int k = 0; k < 3; ++k )
					normals[ triangles[ i + k ] ] = normals[ triangles[ i + k ] ] + n;
			}
			for ( int i = 0; i < normals.Length; ++i )
				normals[ i ] = normals[ i ].normalized;
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}
}
