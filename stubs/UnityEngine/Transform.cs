// Stand-in for Unity's Transform: position and rotation, with a parent. Position is the parent's
// position plus the local position (no rotation or scale math).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal List<Transform> m_children = new List<Transform>();
		private Transform m_parent;

		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get { return m_parent ? m_parent.position + localPosition : localPosition; }
			set { localPosition = m_parent ? value - m_parent.position : value; }
		}

		/// <summary>
		/// The world position is kept when the parent changes.
		/// </summary>
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 pos = position;
				if ( m_parent )
					m_parent.m_children.Remove( this );
				m_parent = value;
				if ( m_parent )
					m_parent.m_children.Add( this );
				position = pos;
			}
		}
	}
}
