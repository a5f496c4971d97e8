// Stand-in for Unity (UnityEngine): Component, Behaviour and MonoBehaviour: the parts of a GameObject, their
// enabled state, coroutines and Invoke (the frame loop that calls them is EngineLoop).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Component members forward to the owning GameObject; Construct sets a thread-static
	/// GameObject that the parameterless constructor picks up, so a component built through it
	/// knows its object while it is being constructed. Behaviour.enabled reports each change to
	/// EngineLoop, and MonoBehaviour's coroutines and Invoke timers live in EngineLoop's lists.
	/// </summary>
	public class Component : Object
	{
		[ThreadStatic] static GameObject s_Constructing;
		internal GameObject m_GameObject;
		internal bool m_Awoken, m_OnEnableCalled, m_Started;

		/// <summary>
		/// A component made with new gets a null gameObject here, and nothing is logged; Unity
		/// warns when a MonoBehaviour is created with new.
		/// </summary>
		public Component() { m_GameObject = s_Constructing; s_Constructing = null; }

		internal static Component Construct( Type type, GameObject go )
		{
			s_Constructing = go;
			try
			{
				var component = (Component)Activator.CreateInstance( type, true );
				component.m_GameObject = go;
				go.m_Components.Add( component );
				return component;
			}
			finally { s_Constructing = null; }
		}

		internal override string GetName() { return m_GameObject != null ? m_GameObject.name : base.GetName(); }
		internal override void SetName( string value ) { if( m_GameObject != null ) m_GameObject.name = value; else base.SetName( value ); }
		// Enabled for the messages: a Behaviour's enabled flag; other components are always on.
		internal virtual bool IsEnabledSelf { get { return true; } }

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject != null ? m_GameObject.transform : null; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
		public bool CompareTag( string tag ) { return m_GameObject.CompareTag( tag ); }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent( Type type ) { return m_GameObject.GetComponent( type ); }
		public Component GetComponent( string type ) { return m_GameObject.GetComponent( type ); }
		public bool TryGetComponent<T>( out T component ) { return m_GameObject.TryGetComponent( out component ); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public Component[] GetComponents( Type type ) { return m_GameObject.GetComponents( type ); }
		public void GetComponents<T>( List<T> results ) { m_GameObject.GetComponents( results ); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>( bool includeInactive ) { return m_GameObject.GetComponentInChildren<T>( includeInactive ); }
		public Component GetComponentInChildren( Type type ) { return m_GameObject.GetComponentInChildren( type ); }
		public Component GetComponentInChildren( Type type, bool includeInactive ) { return m_GameObject.GetComponentInChildren( type, includeInactive ); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>( bool includeInactive ) { return m_GameObject.GetComponentsInChildren<T>( includeInactive ); }
		public void GetComponentsInChildren<T>( List<T> results ) { m_GameObject.GetComponentsInChildren( results ); }
		public void GetComponentsInChildren<T>( bool includeInactive, List<T> results ) { m_GameObject.GetComponentsInChildren( includeInactive, results ); }
		public Component[] GetComponentsInChildren( Type type, bool includeInactive = false ) { return m_GameObject.GetComponentsInChildren( type, includeInactive ); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
		public T GetComponentInParent<T>( bool includeInactive ) { return m_GameObject.GetComponentInParent<T>( includeInactive ); }
		public Component GetComponentInParent( Type type ) { return m_GameObject.GetComponentInParent( type ); }
		public T[] GetComponentsInParent<T>( bool includeInactive = false ) { return m_GameObject.GetComponentsInParent<T>( includeInactive ); }
		public void GetComponentsInParent<T>( bool includeInactive, List<T> results ) { m_GameObject.GetComponentsInParent( includeInactive, results ); }

		public void SendMessage( string methodName ) { m_GameObject.SendMessage( methodName ); }
		public void SendMessage( string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver ) { m_GameObject.SendMessage( methodName, value, options ); }
		public void BroadcastMessage( string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver ) { m_GameObject.BroadcastMessage( methodName, value, options ); }
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;

		internal override bool IsEnabledSelf { get { return m_Enabled; } }
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if( m_Enabled == value ) return;
				m_Enabled = value;
				EngineLoop.EnabledChanged( this );
			}
		}
		public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy && !m_Destroyed; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout { get; set; } = true;

		public static void print( object message ) { Debug.Log( message ); }

		public Coroutine StartCoroutine( IEnumerator routine ) { return EngineLoop.StartCoroutine( this, routine, null ); }
		public Coroutine StartCoroutine( string methodName ) { return StartCoroutine( methodName, null ); }
		public Coroutine StartCoroutine( string methodName, object value )
		{
			var method = EngineLoop.FindMethod( GetType(), methodName, value != null ? 1 : 0 );
			if( method == null ) { Debug.LogError( "Coroutine '" + methodName + "' couldn't be started!" ); return null; }
			var routine = (IEnumerator)method.Invoke( this, value != null ? new[] { value } : null );
			return EngineLoop.StartCoroutine( this, routine, methodName );
		}
		public void StopCoroutine( IEnumerator routine ) { EngineLoop.StopCoroutines( this, c => c.m_Routine == routine ); }
		public void StopCoroutine( Coroutine routine ) { EngineLoop.StopCoroutines( this, c => c == routine ); }
		public void StopCoroutine( string methodName ) { EngineLoop.StopCoroutines( this, c => c.m_MethodName == methodName ); }
		public void StopAllCoroutines() { EngineLoop.StopCoroutines( this, c => true ); }

		// Invoke calls the named method (any visibility) after time seconds of game time.
		public void Invoke( string methodName, float time ) { EngineLoop.AddInvoke( this, methodName, time, -1f ); }
		public void InvokeRepeating( string methodName, float time, float repeatRate ) { EngineLoop.AddInvoke( this, methodName, time, repeatRate ); }
		public void CancelInvoke() { EngineLoop.CancelInvoke( this, null ); }
		public void CancelInvoke( string methodName ) { EngineLoop.CancelInvoke( this, methodName ); }
		public bool IsInvoking() { return EngineLoop.IsInvoking( this, null ); }
		public bool IsInvoking( string methodName ) { return EngineLoop.IsInvoking( this, methodName ); }
	}
}
