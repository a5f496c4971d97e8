// Stand-in for Unity (UnityEngine): animation: Animator keeps its parameters and state (nothing is played),
// legacy Animation/AnimationClip/AnimationState keep play state over game time and send a clip's AnimationEvents to
// the object's scripts as the playing time passes them (each frame, after Update), AnimationCurve evaluates.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
	}

	public struct AnimatorStateInfo
	{
		internal int m_FullPath, m_ShortName, m_Name;
		internal float m_NormalizedTime, m_Length;
		internal bool m_Loop;
		public int fullPathHash { get { return m_FullPath; } }
		public int shortNameHash { get { return m_ShortName; } }
		public int nameHash { get { return m_Name; } }
		public float normalizedTime { get { return m_NormalizedTime; } }
		public float length { get { return m_Length; } }
		public bool loop { get { return m_Loop; } }
		/// <summary>
		/// The speed here is always 1, whereas Unity reports the playback speed of the current
		/// state.
		/// </summary>
		public float speed { get { return 1f; } }
		public bool IsName( string name ) { int h = Animator.StringToHash( name ); return h == m_FullPath || h == m_ShortName || h == m_Name; }
		/// <summary>
		/// This stub always returns false, whereas Unity compares the tag with the tag set on the
		/// current state.
		/// </summary>
		public bool IsTag( string tag ) { return false; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>();
		readonly Dictionary<int, int> m_Ints = new Dictionary<int, int>();
		readonly Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();
		readonly HashSet<int> m_Triggers = new HashSet<int>();
		readonly Dictionary<int, int> m_States = new Dictionary<int, int>();
		readonly Dictionary<int, float> m_StateTimes = new Dictionary<int, float>();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		public bool isInitialized { get { return runtimeAnimatorController != null && isActiveAndEnabled; } }
		/// <summary>
		/// This is always 1, whereas Unity reports the number of layers in the controller.
		/// </summary>
		public int layerCount { get { return 1; } }
		public static int StringToHash( string name )
		{
			return name == null ? 0 : (int)Crc( name );
		}
		static uint Crc( string text )
		{
			uint crc = 0xFFFFFFFF;
			foreach( char ch in text )
			{
				crc ^= ch;
				for( int k = 0; k < 8; k++ ) crc = ( crc & 1 ) != 0 ? ( crc >> 1 ) ^ 0xEDB88320 : crc >> 1;
			}
			return ~crc;
		}

		public void SetFloat( string name, float value ) { m_Floats[StringToHash( name )] = value; }
		public void SetFloat( int id, float value ) { m_Floats[id] = value; }
		/// <summary>
		/// The damped overload ignores dampTime and deltaTime and sets the value at once, whereas
		/// Unity moves the parameter towards the value over dampTime.
		/// </summary>
		public void SetFloat( string name, float value, float dampTime, float deltaTime ) { SetFloat( name, value ); }
		public float GetFloat( string name ) { return GetFloat( StringToHash( name ) ); }
		public float GetFloat( int id ) { return m_Floats.TryGetValue( id, out var v ) ? v : 0f; }
		public void SetInteger( string name, int value ) { m_Ints[StringToHash( name )] = value; }
		public void SetInteger( int id, int value ) { m_Ints[id] = value; }
		public int GetInteger( string name ) { return GetInteger( StringToHash( name ) ); }
		public int GetInteger( int id ) { return m_Ints.TryGetValue( id, out var v ) ? v : 0; }
		public void SetBool( string name, bool value ) { m_Bools[StringToHash( name )] = value; }
		public void SetBool( int id, bool value ) { m_Bools[id] = value; }
		public bool GetBool( string name ) { return GetBool( StringToHash( name ) ); }
		public bool GetBool( int id ) { return m_Bools.TryGetValue( id, out var v ) && v; }
		public void SetTrigger( string name ) { m_Triggers.Add( StringToHash( name ) ); }
		public void SetTrigger( int id ) { m_Triggers.Add( id ); }
		public void ResetTrigger( string name ) { m_Triggers.Remove( StringToHash( name ) ); }
		public void ResetTrigger( int id ) { m_Triggers.Remove( id ); }
		// A trigger stays set until ResetTrigger (no state machine consumes it in the stand-in).
		public bool IsTriggerSet( string name ) { return m_Triggers.Contains( StringToHash( name ) ); }

		/// <summary>
		/// Any name is accepted, because no controller is checked. Unity warns when the state does
		/// not exist.
		/// </summary>
		public void Play( string stateName, int layer = -1, float normalizedTime = 0f ) { Play( StringToHash( stateName ), layer, normalizedTime ); }
		public void Play( int stateNameHash, int layer = -1, float normalizedTime = 0f )
		{
			int l = Math.Max( 0, layer );
			m_States[l] = stateNameHash;
			m_StateTimes[l] = Time.time - normalizedTime;
		}
		/// <summary>
		/// There is no blend here: the state starts at once, whereas Unity fades between the states
		/// over the transition duration.
		/// </summary>
		public void CrossFade( string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTime = 0f ) { Play( stateName, layer, normalizedTime ); }
		public void CrossFade( int stateHashName, float normalizedTransitionDuration, int layer = -1, float normalizedTime = 0f ) { Play( stateHashName, layer, normalizedTime ); }
		public void Rebind() { m_Floats.Clear(); m_Ints.Clear(); m_Bools.Clear(); m_Triggers.Clear(); m_States.Clear(); }
		/// <summary>
		/// This does nothing in the stub, whereas Unity steps the animator forward by deltaTime.
		/// </summary>
		public void Update( float deltaTime ) { }
		public bool HasState( int layerIndex, int stateID ) { return m_States.TryGetValue( layerIndex, out var s ) && s == stateID; }
		public string GetLayerName( int layerIndex ) { return layerIndex == 0 ? "Base Layer" : "Layer " + layerIndex; }
		public float GetLayerWeight( int layerIndex ) { return layerIndex == 0 ? 1f : 0f; }
		/// <summary>
		/// The weight is ignored, so GetLayerWeight keeps reporting 1 for layer 0 and 0 for the
		/// others. Unity keeps the weight that was set.
		/// </summary>
		public void SetLayerWeight( int layerIndex, float weight ) { }
		/// <summary>
		/// A transition is never reported here, whereas Unity reports true while it is blending
		/// between states.
		/// </summary>
		public bool IsInTransition( int layerIndex ) { return false; }

		// The state last played on the layer; normalizedTime counts the seconds since (each state lasts one second).
		public AnimatorStateInfo GetCurrentAnimatorStateInfo( int layerIndex )
		{
			m_States.TryGetValue( layerIndex, out var state );
			float start = m_StateTimes.TryGetValue( layerIndex, out var t ) ? t : 0f;
			return new AnimatorStateInfo { m_FullPath = state, m_ShortName = state, m_Name = state, m_NormalizedTime = ( Time.time - start ) * speed, m_Length = 1f };
		}
		/// <summary>
		/// This always returns an empty default state, whereas Unity describes the state being
		/// blended into during a transition.
		/// </summary>
		public AnimatorStateInfo GetNextAnimatorStateInfo( int layerIndex ) { return default; }
	}

	public sealed class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
		public float frameRate { get; set; } = 60f;
		public WrapMode wrapMode { get; set; }
		public bool legacy { get; set; }
		public bool isLooping { get { return wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong; } }
		// Poses the object at the clip's time: the stand-in has no curves to apply, so the object is left as it is.
		public void SampleAnimation( GameObject go, float time ) { }
		public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
		public void AddEvent( AnimationEvent evt ) { var list = new List<AnimationEvent>( events ) { evt }; events = list.ToArray(); }
	}

	// A call of a method by name on the animated object's scripts at a time of the clip.
	public sealed class AnimationEvent
	{
		public string functionName { get; set; }
		public float time { get; set; }
		public float floatParameter { get; set; }
		public int intParameter { get; set; }
		public string stringParameter { get; set; }
		public Object objectReferenceParameter { get; set; }
	}

	public sealed class AnimationState
	{
		internal Animation m_Owner;
		internal float m_StartedAt = -1f;
		internal float m_EventsUpTo = -1f;
		public AnimationClip clip { get; internal set; }
		public string name { get; set; }
		public bool enabled { get; set; }
		public float weight { get; set; } = 1f;
		public float speed { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip != null ? clip.length : 0f; } }
		public float time
		{
			get { return m_StartedAt < 0f ? 0f : ( Time.time - m_StartedAt ) * speed; }
			set { m_StartedAt = Time.time - value / ( speed != 0f ? speed : 1f ); }
		}
		public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
		internal bool Playing
		{
			get
			{
				if( !enabled ) return false;
				var wrap = wrapMode != WrapMode.Default ? wrapMode : m_Owner.wrapMode != WrapMode.Default ? m_Owner.wrapMode : clip != null ? clip.wrapMode : WrapMode.Once;
				return wrap == WrapMode.Loop || wrap == WrapMode.PingPong || wrap == WrapMode.ClampForever || time < length;
			}
		}
	}

	// Legacy animation: clips by name, Play/Stop with play state over game time (nothing is moved).
	public sealed class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> m_States = new List<AnimationState>();
		AnimationClip m_Clip;

		public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; if( value != null && GetState( value.name ) == null ) AddClip( value, value.name ); } }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		public bool animatePhysics { get; set; }
		public bool isPlaying { get { return m_States.Exists( s => s.Playing ); } }
		public int GetClipCount() { return m_States.Count; }
		public AnimationState this[string name] { get { return GetState( name ); } }
		// A clone holds its default clip (a serialized field) but not the states: the clip's state is made when asked for.
		AnimationState GetState( string name )
		{
			var state = m_States.Find( s => s.name == name );
			if( state == null && m_Clip != null && m_Clip.name == name ) m_States.Add( state = new AnimationState { m_Owner = this, name = name, clip = m_Clip } );
			return state;
		}
		static readonly List<Animation> s_Animating = new List<Animation>();

		public void AddClip( AnimationClip clip, string newName )
		{
			var state = GetState( newName );
			if( state == null ) m_States.Add( state = new AnimationState { m_Owner = this, name = newName } );
			state.clip = clip;
		}
		public void RemoveClip( string clipName ) { m_States.RemoveAll( s => s.name == clipName ); }
		public void RemoveClip( AnimationClip clip ) { m_States.RemoveAll( s => s.clip == clip ); }
		public bool Play() { return m_Clip != null && Play( m_Clip.name ); }
		public bool Play( PlayMode mode ) { return Play(); }
		public bool Play( string animation ) { return Play( animation, PlayMode.StopSameLayer ); }
		/// <summary>
		/// The mode is not read: every state is stopped, whereas in Unity StopSameLayer stops only
		/// the states on the played state's layer.
		/// </summary>
		public bool Play( string animation, PlayMode mode )
		{
			var state = GetState( animation );
			if( state == null ) return false;
			foreach( var s in m_States ) s.enabled = false;
			state.enabled = true;
			state.time = 0f;
			state.m_EventsUpTo = -1f;
			if( !s_Animating.Contains( this ) ) s_Animating.Add( this );
			return true;
		}
		/// <summary>
		/// There is no fade here: the clip starts at once and the others stop, whereas Unity fades
		/// the clip in over fadeLength.
		/// </summary>
		public void CrossFade( string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer ) { Play( animation, mode ); }
		public void Stop() { foreach( var s in m_States ) { s.enabled = false; s.m_StartedAt = -1f; } }
		public void Stop( string name ) { var s = GetState( name ); if( s != null ) { s.enabled = false; s.m_StartedAt = -1f; } }
		public void Rewind() { foreach( var s in m_States ) if( s.enabled ) s.time = 0f; }
		public void Rewind( string name ) { var s = GetState( name ); if( s != null ) s.time = 0f; }
		/// <summary>
		/// This does nothing in the stub, whereas Unity applies the current states' pose to the
		/// object.
		/// </summary>
		public void Sample() { }
		public bool IsPlaying( string name ) { var s = GetState( name ); return s != null && s.Playing; }
		public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }

		// Each frame after Update: the events of the playing clips whose time has come since the last frame.
		internal static void SendEvents()
		{
			foreach( var animation in s_Animating.ToArray() )
			{
				if( animation && animation.isActiveAndEnabled )
					foreach( var state in animation.m_States.ToArray() )
					{
						if( !state.enabled || state.clip == null ) continue;
						float from = state.m_EventsUpTo, to = Mathf.Min( state.time, state.length );
						state.m_EventsUpTo = to;
						foreach( var evt in state.clip.events )
							if( evt.time > from && evt.time <= to && state.enabled )
								animation.gameObject.SendMessage( evt.functionName, null, SendMessageOptions.DontRequireReceiver );
					}
				if( !animation || !animation.isActiveAndEnabled || !animation.isPlaying ) s_Animating.Remove( animation );
			}
		}

		// Plays its default clip when its object becomes active, as Unity's playAutomatically does.
		void OnEnable() { if( playAutomatically && !isPlaying ) Play(); }
	}

	[Serializable]
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe( float time, float value ) { this.time = time; this.value = value; inTangent = outTangent = 0f; }
		public Keyframe( float time, float value, float inTangent, float outTangent ) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	// Keys evaluated with cubic Hermite interpolation over their tangents; clamped outside the first and last key.
	[Serializable]
	public class AnimationCurve
	{
		[SerializeField] List<Keyframe> m_Keys = new List<Keyframe>();

		public AnimationCurve( params Keyframe[] keys ) { m_Keys.AddRange( keys ); Sort(); }
		public AnimationCurve() { }

		public Keyframe[] keys { get { return m_Keys.ToArray(); } set { m_Keys = new List<Keyframe>( value ); Sort(); } }
		public int length { get { return m_Keys.Count; } }
		public Keyframe this[int index] { get { return m_Keys[index]; } }
		/// <summary>
		/// Evaluate never reads preWrapMode or postWrapMode and always clamps, whereas Unity
		/// repeats the curve outside its keys for Loop and PingPong.
		/// </summary>
		public WrapMode preWrapMode { get; set; } = WrapMode.ClampForever;
		public WrapMode postWrapMode { get; set; } = WrapMode.ClampForever;

		void Sort() { m_Keys.Sort( ( a, b ) => a.time.CompareTo( b.time ) ); }
		public int AddKey( float time, float value ) { return AddKey( new Keyframe( time, value ) ); }
		public int AddKey( Keyframe key )
		{
			if( m_Keys.Exists( k => k.time == key.time ) ) return -1;
			m_Keys.Add( key );
			Sort();
			return m_Keys.IndexOf( key );
		}
		public int MoveKey( int index, Keyframe key ) { m_Keys.RemoveAt( index ); return AddKey( key ); }
		public void RemoveKey( int index ) { m_Keys.RemoveAt( index ); }

		public float Evaluate( float time )
		{
			if( m_Keys.Count == 0 ) return 0f;
			if( time <= m_Keys[0].time ) return m_Keys[0].value;
			var last = m_Keys[m_Keys.Count - 1];
			if( time >= last.time ) return last.value;
			int i = 1;
			while( m_Keys[i].time < time ) i++;
			Keyframe a = m_Keys[i - 1], b = m_Keys[i];
			float dt = b.time - a.time;
			if( float.IsInfinity( a.outTangent ) || float.IsInfinity( b.inTangent ) ) return a.value;
			float t = ( time - a.time ) / dt, t2 = t * t, t3 = t2 * t;
			return ( 2f * t3 - 3f * t2 + 1f ) * a.value + ( t3 - 2f * t2 + t ) * dt * a.outTangent
				+ ( -2f * t3 + 3f * t2 ) * b.value + ( t3 - t2 ) * dt * b.inTangent;
		}

		public static AnimationCurve Linear( float timeStart, float valueStart, float timeEnd, float valueEnd )
		{
			float tangent = timeEnd != timeStart ? ( valueEnd - valueStart ) / ( timeEnd - timeStart ) : 0f;
			return new AnimationCurve( new Keyframe( timeStart, valueStart, 0f, tangent ), new Keyframe( timeEnd, valueEnd, tangent, 0f ) );
		}
		public static AnimationCurve EaseInOut( float timeStart, float valueStart, float timeEnd, float valueEnd )
		{
			return new AnimationCurve( new Keyframe( timeStart, valueStart, 0f, 0f ), new Keyframe( timeEnd, valueEnd, 0f, 0f ) );
		}
		public static AnimationCurve Constant( float timeStart, float timeEnd, float value ) { return Linear( timeStart, value, timeEnd, value ); }
	}
}
