// Stand-in for Unity (UnityEngine): EngineLoop, the player loop the host and the tests drive (not a Unity type).
//
//   EngineLoop.Reset()                      destroys every object, clears time, Input, Screen, the PlayerPrefs cache,
//                                           Resources registrations, Application.platform/internetReachability:
//                                           a fresh engine for each test.
//   EngineLoop.RunRuntimeInitializeMethods( params Assembly[] )
//                                           runs the static [RuntimeInitializeOnLoadMethod] methods of the
//                                           assemblies: BeforeSceneLoad ones first, then the rest (call it once the
//                                           scene's objects are built).
//   EngineLoop.Frame( float deltaSeconds )  one frame: time advances by delta (scaled by Time.timeScale), Start for
//                                           components not started yet, Update, Invoke timers, coroutines (yield null,
//                                           WaitForSeconds, WaitUntil, ...), LateUpdate, WaitForEndOfFrame coroutines,
//                                           then the Destroy calls due.
//   EngineLoop.Frames( n, dt ), EngineLoop.RunFor( seconds, dt )   several frames.
//   EngineLoop.UnloadScene()                destroys the root objects not marked DontDestroyOnLoad.
//
// Messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit/Pause/Focus) are found
// by reflection on the component's class chain, private ones too. Awake runs when a component comes alive on an
// active GameObject (at AddComponent or when the object first becomes active), OnEnable/OnDisable when it becomes
// enabled-and-active or stops being so. An exception in a message is logged (Debug.LogException) as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The shared state is each component's lifecycle flags (m_Awoken, m_OnEnableCalled, m_Started)
	/// plus the static lists of behaviours, coroutines, Invoke timers and pending destroys.
	/// Messages are found by FindMethod, which caches results per type, name and parameter count,
	/// misses included, and they run through Call, which logs exceptions.
	/// </summary>
	public static class EngineLoop
	{
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public float time, repeatRate;
		}

		public static void Reset()
		{
			foreach( var root in SceneRoots() ) DestroyNow( root );
			foreach( var o in Object.s_Live.ToArray() ) DestroyNow( o );
			Object.s_Live.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_PendingDestroy.Clear();
			Time.ResetClock();
			Input.ResetState();
			Screen.ResetState();
			PlayerPrefs.ResetCache();
			Resources.ResetRegistrations();
			Camera.s_Cameras.Clear();
			Application.ResetState();
		}

		// Returns how many methods ran.
		public static int RunRuntimeInitializeMethods( params Assembly[] assemblies )
		{
			var methods = new List<KeyValuePair<MethodInfo, RuntimeInitializeLoadType>>();
			foreach( var assembly in assemblies.Distinct() )
				foreach( var type in assembly.GetTypes() )
					foreach( var method in type.GetMethods( BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
					{
						var attribute = method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
						if( attribute != null && method.GetParameters().Length == 0 && !method.ContainsGenericParameters )
							methods.Add( new KeyValuePair<MethodInfo, RuntimeInitializeLoadType>( method, attribute.loadType ) );
					}
			// Only BeforeSceneLoad is put first; all other load types run after it in discovery
			// order, whereas Unity also runs SubsystemRegistration, AfterAssembliesLoaded and
			// BeforeSplashScreen ahead of BeforeSceneLoad.
			foreach( var entry in methods.OrderBy( m => m.Value == RuntimeInitializeLoadType.BeforeSceneLoad ? 0 : 1 ) )
				Call( null, entry.Key, null );
			return methods.Count;
		}

		public static void Frames( int count, float deltaSeconds ) { for( int i = 0; i < count; i++ ) Frame( deltaSeconds ); }
		public static void RunFor( float seconds, float deltaSeconds )
		{
			for( float t = 0f; t < seconds - deltaSeconds * 0.001f; t += deltaSeconds ) Frame( deltaSeconds );
		}

		/// <summary>
		/// No FixedUpdate is sent and no physics or rendering happens, so a coroutine yielding
		/// WaitForFixedUpdate resumes on the next frame, as with yield null.
		/// </summary>
		public static void Frame( float deltaSeconds )
		{
			Time.Advance( deltaSeconds );
			RunStarts();
			foreach( var b in s_Behaviours.ToArray() )
				if( b.m_Started && b.m_OnEnableCalled && !b.m_Destroyed ) Send( b, "Update" );
			Animation.SendEvents();
			RunInvokes();
			StepCoroutines( false );
			foreach( var b in s_Behaviours.ToArray() )
				if( b.m_Started && b.m_OnEnableCalled && !b.m_Destroyed ) Send( b, "LateUpdate" );
			StepCoroutines( true );
			// Destroys that are due run after the WaitForEndOfFrame coroutines here; Unity
			// destroys objects before rendering, so ahead of those coroutines.
			RunDestroys();
			Input.EndFrame();
		}

		// Unity's application messages, for the host: OnApplicationPause(bool), OnApplicationFocus(bool), OnApplicationQuit.
		public static void SendApplicationMessage( string message, params object[] args )
		{
			foreach( var b in s_Behaviours.ToArray() )
				if( !b.m_Destroyed && b.m_GameObject.activeInHierarchy ) SendMessageTo( b, message, args.Length > 0 ? args[0] : null );
		}

		public static void UnloadScene()
		{
			foreach( var root in SceneRoots() ) if( !root.m_DontDestroyOnLoad ) DestroyNow( root );
		}

		// The scene's root GameObjects (prefabs registered with Resources left out), in creation order.
		public static List<GameObject> SceneRoots()
		{
			var roots = new List<GameObject>();
			foreach( var o in Object.s_Live )
				if( o is GameObject go && !go.m_Destroyed && !go.m_IsAsset && go.m_Transform.m_Parent == null ) roots.Add( go );
			return roots;
		}

		static void RunStarts()
		{
			for( bool again = true; again; )
			{
				again = false;
				foreach( var b in s_Behaviours.ToArray() )
					if( !b.m_Started && b.m_OnEnableCalled && !b.m_Destroyed )
					{
						b.m_Started = true;
						again = true;
						object result = Send( b, "Start" );
						if( result is IEnumerator routine ) StartCoroutine( b, routine, null );
					}
			}
		}

		// ---- lifecycle ----

		internal static void Attached( Component c )
		{
			if( c is MonoBehaviour b ) s_Behaviours.Add( b );
			if( c.m_GameObject.activeInHierarchy ) Activate( c );
		}

		static void Activate( Component c )
		{
			if( c.m_Destroyed ) return;
			if( !c.m_Awoken )
			{
				c.m_Awoken = true;
				Send( c, "Awake" );
				if( c.m_Destroyed || !c.m_GameObject.activeInHierarchy ) return;
			}
			if( c.IsEnabledSelf && !c.m_OnEnableCalled )
			{
				c.m_OnEnableCalled = true;
				Send( c, "OnEnable" );
			}
		}

		static void Deactivate( Component c, bool stopCoroutines )
		{
			if( c.m_OnEnableCalled )
			{
				c.m_OnEnableCalled = false;
				Send( c, "OnDisable" );
			}
			if( stopCoroutines && c is MonoBehaviour b ) StopCoroutines( b, co => true );
		}

		internal static void EnabledChanged( Behaviour b )
		{
			if( b.m_Destroyed || b.m_GameObject == null || !b.m_GameObject.activeInHierarchy ) return;
			if( b.enabled ) Activate( b );
			else Deactivate( b, false );
		}

		internal static void HierarchyActivationChanged( GameObject go, bool wasActive )
		{
			bool now = go.activeInHierarchy;
			if( now != wasActive ) Propagate( go, now );
		}

		static void Propagate( GameObject go, bool active )
		{
			foreach( var c in go.m_Components.ToArray() )
			{
				if( active && !go.activeInHierarchy ) return;  // a message turned it off again
				if( active ) Activate( c ); else Deactivate( c, true );
			}
			foreach( var child in go.m_Transform.m_Children.ToArray() )
				if( child.m_GameObject.m_ActiveSelf ) Propagate( child.m_GameObject, active );
		}

		// ---- destroy ----

		internal static void ScheduleDestroy( Object obj, float delay )
		{
			s_PendingDestroy.Add( new KeyValuePair<Object, float>( obj, Time.time + delay ) );
		}

		static void RunDestroys()
		{
			foreach( var entry in s_PendingDestroy.ToArray() )
				if( entry.Value <= Time.time )
				{
					s_PendingDestroy.Remove( entry );
					DestroyNow( entry.Key );
				}
		}

		internal static void DestroyNow( Object obj )
		{
			if( ReferenceEquals( obj, null ) || obj.m_Destroyed ) return;
			if( obj is GameObject go )
			{
				if( go.activeInHierarchy ) Propagate( go, false );
				DestroyTree( go );
				go.m_Transform.m_Parent?.m_Children.Remove( go.m_Transform );
				go.m_Transform.m_Parent = null;
			}
			else if( obj is Component c )
			{
				if( c is Transform ) { Debug.LogError( "Destroying the transform component is not permitted. Destroy the GameObject instead." ); return; }
				Deactivate( c, true );
				if( c.m_Awoken ) Send( c, "OnDestroy" );
				Forget( c );
				c.m_GameObject?.m_Components.Remove( c );
			}
			else
			{
				if( obj is ScriptableObject )
				{
					Send( obj, "OnDisable" );
					Send( obj, "OnDestroy" );
				}
				Forget( obj );
			}
		}

		static void DestroyTree( GameObject go )
		{
			foreach( var c in go.m_Components.ToArray() )
				if( c.m_Awoken ) Send( c, "OnDestroy" );
			foreach( var child in go.m_Transform.m_Children.ToArray() ) DestroyTree( child.m_GameObject );
			foreach( var c in go.m_Components ) Forget( c );
			Forget( go );
		}

		static void Forget( Object obj )
		{
			obj.m_Destroyed = true;
			Object.s_Live.Remove( obj );
			if( obj is MonoBehaviour b )
			{
				s_Behaviours.Remove( b );
				StopCoroutines( b, co => true );
				s_Invokes.RemoveAll( i => i.owner == b );
			}
			if( obj is Camera cam ) Camera.s_Cameras.Remove( cam );
		}

		// ---- messages ----

		internal static MethodInfo FindMethod( Type type, string name, int parameterCount )
		{
			var key = ( type, name, parameterCount );
			if( s_Methods.TryGetValue( key, out var found ) ) return found;
			for( var t = type; t != null && found == null; t = t.BaseType )
				foreach( var m in t.GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
					if( m.Name == name && m.GetParameters().Length == parameterCount && !m.ContainsGenericParameters ) { found = m; break; }
			s_Methods[key] = found;
			return found;
		}

		internal static object Send( Object target, string message )
		{
			var method = FindMethod( target.GetType(), message, 0 );
			return method != null ? Call( target, method, null ) : null;
		}

		internal static bool SendMessageTo( Component c, string message, object value )
		{
			var method = FindMethod( c.GetType(), message, 1 );
			if( method != null ) { Call( c, method, new[] { value } ); return true; }
			method = FindMethod( c.GetType(), message, 0 );
			if( method != null ) { Call( c, method, null ); return true; }
			return false;
		}

		static object Call( object target, MethodInfo method, object[] args )
		{
			try { return method.Invoke( target, args ); }
			catch( TargetInvocationException e ) { Debug.LogException( e.InnerException ?? e ); }
			catch( Exception e ) { Debug.LogException( e ); }
			return null;
		}

		// ---- Invoke ----

		internal static void AddInvoke( MonoBehaviour owner, string method, float delay, float repeatRate )
		{
			if( FindMethod( owner.GetType(), method, 0 ) == null )
			{
				Debug.LogError( "Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called." );
				return;
			}
			s_Invokes.Add( new InvokeEntry { owner = owner, method = method, time = Time.time + delay, repeatRate = repeatRate } );
		}
		internal static void CancelInvoke( MonoBehaviour owner, string method )
		{
			s_Invokes.RemoveAll( i => i.owner == owner && ( method == null || i.method == method ) );
		}
		internal static bool IsInvoking( MonoBehaviour owner, string method )
		{
			return s_Invokes.Exists( i => i.owner == owner && ( method == null || i.method == method ) );
		}
		static void RunInvokes()
		{
			foreach( var entry in s_Invokes.OrderBy( i => i.time ).ToArray() )
			{
				if( entry.time > Time.time || !s_Invokes.Contains( entry ) ) continue;
				if( entry.repeatRate > 0f ) entry.time += entry.repeatRate;
				else s_Invokes.Remove( entry );
				if( !entry.owner.m_Destroyed ) Send( entry.owner, entry.method );
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine( MonoBehaviour owner, IEnumerator routine, string methodName )
		{
			if( routine == null ) { Debug.LogError( "Coroutine couldn't be started: the routine is null" ); return null; }
			if( owner.m_Destroyed || !owner.m_GameObject.activeInHierarchy )
			{
				Debug.LogError( "Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!" );
				return null;
			}
			var co = new Coroutine( owner, routine, methodName );
			s_Coroutines.Add( co );
			Run( co );
			return co;
		}

		internal static void StopCoroutines( MonoBehaviour owner, Func<Coroutine, bool> which )
		{
			foreach( var co in s_Coroutines.ToArray() )
				if( co.m_Owner == owner && co.m_Parent == null && which( co ) ) Stop( co );
		}

		static void Stop( Coroutine co )
		{
			co.m_Done = true;
			s_Coroutines.Remove( co );
			if( co.m_Wait is Coroutine child && child.m_Parent == co ) Stop( child );
		}

		// Runs the routine to its next yield and records what it waits on.
		static void Run( Coroutine co )
		{
			while( !co.m_Done )
			{
				bool more;
				try { more = co.m_Routine.MoveNext(); }
				catch( Exception e ) { Debug.LogException( e ); more = false; }
				if( co.m_Done ) return;
				if( !more ) { Finish( co ); return; }
				object wait = co.m_Routine.Current;
				if( wait is IEnumerator nested && !( wait is CustomYieldInstruction ) )
				{
					var child = new Coroutine( co.m_Owner, nested, null ) { m_Parent = co };
					s_Coroutines.Add( child );
					co.m_Wait = child;
					Run( child );
					if( child.m_Done ) continue;
					child.m_Waiters.Add( co );
					return;
				}
				if( wait is Coroutine other )
				{
					if( other.m_Done ) continue;
					co.m_Wait = other;
					other.m_Waiters.Add( co );
					return;
				}
				// A custom instruction is looked at once at the yield (Unity steps it like a nested routine).
				if( wait is CustomYieldInstruction custom && !custom.keepWaiting ) continue;
				co.m_Wait = wait;
				co.m_YieldFrame = Time.frameCount;
				if( wait is WaitForSeconds seconds ) co.m_ResumeTime = Time.time + seconds.m_Seconds;
				return;
			}
		}

		static void Finish( Coroutine co )
		{
			co.m_Done = true;
			s_Coroutines.Remove( co );
			foreach( var waiter in co.m_Waiters.ToArray() )
				if( !waiter.m_Done && waiter.m_Wait == co ) { waiter.m_Wait = null; Run( waiter ); }
			co.m_Waiters.Clear();
		}

		static void StepCoroutines( bool endOfFrame )
		{
			foreach( var co in s_Coroutines.ToArray() )
			{
				if( co.m_Done || co.m_Wait is Coroutine ) continue;
				if( ( co.m_Wait is WaitForEndOfFrame ) != endOfFrame ) continue;
				if( IsReady( co ) ) Run( co );
			}
		}

		static bool IsReady( Coroutine co )
		{
			bool nextFrame = Time.frameCount > co.m_YieldFrame;
			switch( co.m_Wait )
			{
				case WaitForEndOfFrame _: return true;
				case WaitForSeconds _: return nextFrame && Time.time >= co.m_ResumeTime;
				case CustomYieldInstruction custom: return nextFrame && !custom.keepWaiting;
				case AsyncOperation op: return nextFrame && op.isDone;
				default: return nextFrame;
			}
		}
	}
}
