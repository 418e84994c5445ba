// Stand-in for Unity's GameObject: a named, tagged object on a layer, holding components. As in
// Unity 3, `active` belongs to the object alone; SetActiveRecursively covers its children.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal static List<GameObject> s_objects = new List<GameObject>();

		internal List<Component> m_components = new List<Component>();
		private bool m_active = true;

		public int layer;
		public string tag = "Untagged";

		public GameObject( string _name )
		{
			name = _name;
			s_objects.Add( this );
			AddComponent( typeof( Transform ) );
		}

		public Transform transform
		{
			get { return (Transform)m_components[ 0 ]; }
		}

		/// <summary>
		/// Activating runs Awake on components that have not had it; deactivating stops the
		/// coroutines of the object's scripts.
		/// </summary>
		public bool active
		{
			get { return m_active; }
			set
			{
				if ( m_active == value )
					return;
				m_active = value;
				foreach ( Component comp in m_components.ToArray() )
				{
					MonoBehaviour script = comp as MonoBehaviour;
					if ( script == null || !m_active )
						continue;
					script.RunAwake();
				}
				if ( !m_active )
					foreach ( Component comp in m_components )
						if ( comp is MonoBehaviour )
							( (MonoBehaviour)comp ).StopAllCoroutines();
			}
		}

		public Component AddComponent( Type _type )
		{
			Component comp = (Component)Activator.CreateInstance( _type );
			comp.m_game_object = this;
			m_components.Add( comp );
			if ( m_active && comp is MonoBehaviour )
				( (MonoBehaviour)comp ).RunAwake();
			return comp;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent( typeof( T ) );
		}

		public Component GetComponent( Type _type )
		{
			foreach ( Component comp in m_components )
				if ( _type.IsInstanceOfType( comp ) )
					return comp;
			return null;
		}

		public Component GetComponent( string _type_name )
		{
			foreach ( Component comp in m_components )
				if ( comp.GetType().Name == _type_name )
					return comp;
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent( typeof( T ) );
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public void SetActiveRecursively( bool _state )
		{
			active = _state;
			foreach ( Transform child in transform.m_children.ToArray() )
				child.gameObject.SetActiveRecursively( _state );
		}

		/// <summary>
		/// Calls the method of that name on every component of the object, with the value when
		/// the method takes one parameter.
		/// </summary>
		public void SendMessage( string _method, object _value = null, SendMessageOptions _options = SendMessageOptions.RequireReceiver )
		{
			bool received = false;
			foreach ( Component comp in m_components.ToArray() )
			{
				foreach ( MethodInfo method in comp.GetType().GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic ) )
				{
					int count = method.GetParameters().Length;
					if ( method.Name != _method || count > 1 )
						continue;
					method.Invoke( comp, count == 0 ? null : new object[] { _value } );
					received = true;
					break;
				}
			}
			if ( !received && _options == SendMessageOptions.RequireReceiver )
				Debug.LogError( "SendMessage " + _method + " has no receiver on " + name );
		}

		/// <summary>
		/// The first active object of that name, or null.
		/// </summary>
		public static GameObject Find( string _name )
		{
			foreach ( GameObject go in s_objects )
				if ( go.active && go.name == _name )
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag( string _tag )
		{
			foreach ( GameObject go in s_objects )
				if ( go.active && go.tag == _tag )
					return go;
			return null;
		}

		internal void OnDestroyed()
		{
			s_objects.Remove( this );
			foreach ( Component comp in m_components )
			{
				comp.m_destroyed = true;
				if ( comp is MonoBehaviour )
					( (MonoBehaviour)comp ).StopAllCoroutines();
			}
			foreach ( Transform child in transform.m_children.ToArray() )
				DestroyImmediate( child.gameObject );
		}
	}
}
