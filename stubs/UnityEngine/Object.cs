// Stand-in for Unity's UnityEngine.Object (the engine is the host and is not rebuilt here):
// the base of every engine object, alive until destroyed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool m_destroyed;

		// As in Unity, a destroyed object counts as null.
		public static implicit operator bool( Object _obj )
		{
			return !ReferenceEquals( _obj, null ) && !_obj.m_destroyed;
		}

		public static bool operator ==( Object _a, Object _b )
		{
			if ( !_a || !_b )
				return !_a && !_b;
			return ReferenceEquals( _a, _b );
		}

		public static bool operator !=( Object _a, Object _b )
		{
			return !( _a == _b );
		}

		public override bool Equals( object _other )
		{
			return ReferenceEquals( this, _other );
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy( Object _obj )
		{
			DestroyImmediate( _obj );
		}

		public static void DestroyImmediate( Object _obj )
		{
			if ( !_obj )
				return;
			_obj.m_destroyed = true;
			if ( _obj is GameObject )
				( (GameObject)_obj ).OnDestroyed();
			else if ( _obj is Component )
				( (Component)_obj ).m_game_object.m_components.Remove( (Component)_obj );
		}

		/// <summary>
		/// Every live object of type _type (GameObjects or components on active objects), in an
		/// array whose element type is _type.
		/// </summary>
		public static Object[] FindObjectsOfType( Type _type )
		{
			List<Object> found = new List<Object>();
			foreach ( GameObject go in GameObject.s_objects )
			{
				if ( !go.active )
					continue;
				if ( _type.IsInstanceOfType( go ) )
					found.Add( go );
				foreach ( Component comp in go.m_components )
					if ( _type.IsInstanceOfType( comp ) )
						found.Add( comp );
			}
			Object[] result = (Object[])Array.CreateInstance( _type, found.Count );
			found.CopyTo( result );
			return result;
		}
	}
}
