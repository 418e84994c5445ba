// Stand-in for Unity's MonoBehaviour: a script. The engine calls its Awake, Start, Update,
// LateUpdate and OnGUI by name, and steps its coroutines once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Coroutine
	{
		internal IEnumerator m_routine;
		// Scaled time at which a WaitForSeconds ends; the routine resumes next frame otherwise.
		internal float m_resume_time;
		internal int m_step_frame;
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;

		internal bool m_awoken;
		internal bool m_started;
		private List<Coroutine> m_coroutines = new List<Coroutine>();

		public static void print( object _message )
		{
			Debug.Log( _message );
		}

		/// <summary>
		/// Runs the routine to its first yield at once; the engine resumes it in later frames.
		/// </summary>
		public Coroutine StartCoroutine( IEnumerator _routine )
		{
			Coroutine co = new Coroutine();
			co.m_routine = _routine;
			if ( Step( co ) )
				m_coroutines.Add( co );
			return co;
		}

		public Coroutine StartCoroutine_Auto( IEnumerator _routine )
		{
			return StartCoroutine( _routine );
		}

		internal void StopAllCoroutines()
		{
			m_coroutines.Clear();
		}

		internal void RunAwake()
		{
			if ( m_awoken )
				return;
			m_awoken = true;
			Call( "Awake" );
		}

		internal void Call( string _method )
		{
			MethodInfo method = GetType().GetMethod( _method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null );
			if ( method != null )
				method.Invoke( this, null );
		}

		internal void StepCoroutines()
		{
			foreach ( Coroutine co in m_coroutines.ToArray() )
			{
				if ( !m_coroutines.Contains( co ) || co.m_step_frame == Engine.s_frame || Time.time < co.m_resume_time )
					continue;
				if ( !Step( co ) )
					m_coroutines.Remove( co );
			}
		}

		private static bool Step( Coroutine _co )
		{
			_co.m_step_frame = Engine.s_frame;
			if ( !_co.m_routine.MoveNext() )
				return false;
			WaitForSeconds wait = _co.m_routine.Current as WaitForSeconds;
			_co.m_resume_time = ( wait == null ) ? 0 : Time.time + wait.m_seconds;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float m_seconds;

		public WaitForSeconds( float _seconds )
		{
			m_seconds = _seconds;
		}
	}
}
