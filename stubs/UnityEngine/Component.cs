// Stand-in for Unity's Component: a part of a GameObject.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Hands the transform, component lookups and SendMessage on to the GameObject that added this
	/// component.
	/// </summary>
	public class Component : Object
	{
		internal GameObject m_game_object;

		public GameObject gameObject
		{
			get { return m_game_object; }
		}

		public Transform transform
		{
			get { return m_game_object.transform; }
		}

		public Component GetComponent( Type _type )
		{
			return m_game_object.GetComponent( _type );
		}

		public T GetComponent<T>() where T : Component
		{
			return m_game_object.GetComponent<T>();
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public ParticleEmitter particleEmitter
		{
			get { return GetComponent<ParticleEmitter>(); }
		}

		public void SendMessage( string _method, object _value = null, SendMessageOptions _options = SendMessageOptions.RequireReceiver )
		{
			m_game_object.SendMessage( _method, _value, _options );
		}
	}
}
