// Stand-in for Unity (UnityEngine): ParticleSystem: play state, emitted count and module settings kept, no particles simulated.
namespace UnityEngine
{
	public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }

	public struct ParticleSystemMinMaxCurve
	{
		public float constant { get; set; }
		public ParticleSystemMinMaxCurve( float constant ) : this() { this.constant = constant; }
		public static implicit operator ParticleSystemMinMaxCurve( float constant ) { return new ParticleSystemMinMaxCurve( constant ); }
	}

	public sealed class ParticleSystem : Component
	{
		bool m_Playing, m_Paused;
		int m_Emitted;
		MainSettings m_Main = new MainSettings();
		EmissionSettings m_Emission = new EmissionSettings();

		internal class MainSettings
		{
			public float duration = 5f;
			public bool loop = true, playOnAwake = true;
			public ParticleSystemMinMaxCurve startLifetime = 5f;
		}
		internal class EmissionSettings
		{
			public bool enabled = true;
			public ParticleSystemMinMaxCurve rateOverTime = 10f;
		}

		// Module handles: struct views whose setters write the system's settings, as Unity's do.
		public struct MainModule
		{
			readonly MainSettings m;
			internal MainModule( MainSettings settings ) { m = settings; }
			public float duration { get { return m.duration; } set { m.duration = value; } }
			public bool loop { get { return m.loop; } set { m.loop = value; } }
			public ParticleSystemMinMaxCurve startLifetime { get { return m.startLifetime; } set { m.startLifetime = value; } }
		}
		public struct EmissionModule
		{
			readonly EmissionSettings e;
			internal EmissionModule( EmissionSettings settings ) { e = settings; }
			public bool enabled { get { return e.enabled; } set { e.enabled = value; } }
			public ParticleSystemMinMaxCurve rateOverTime { get { return e.rateOverTime; } set { e.rateOverTime = value; } }
		}

		public MainModule main { get { return new MainModule( m_Main ); } }
		public EmissionModule emission { get { return new EmissionModule( m_Emission ); } }
		public ParticleSystemScalingMode scalingMode { get; set; } = ParticleSystemScalingMode.Local;
		public bool playOnAwake { get { return m_Main.playOnAwake; } set { m_Main.playOnAwake = value; } }
		public bool isPlaying { get { return m_Playing && !m_Paused && gameObject.activeInHierarchy; } }
		public bool isPaused { get { return m_Paused; } }
		public bool isStopped { get { return !m_Playing; } }
		public bool isEmitting { get { return isPlaying && m_Emission.enabled; } }
		public int particleCount { get { return m_Emitted; } }

		public void Play() { Play( true ); }
		public void Play( bool withChildren ) { ForTree( withChildren, p => { p.m_Playing = true; p.m_Paused = false; } ); }
		public void Stop() { Stop( true ); }
		public void Stop( bool withChildren ) { ForTree( withChildren, p => { p.m_Playing = false; p.m_Paused = false; } ); }
		public void Pause() { Pause( true ); }
		public void Pause( bool withChildren ) { ForTree( withChildren, p => p.m_Paused = true ); }
		public void Clear() { Clear( true ); }
		public void Clear( bool withChildren ) { ForTree( withChildren, p => p.m_Emitted = 0 ); }
		/// <summary>
		/// Only a counter here, and no particle ever expires by its lifetime as in Unity, so
		/// particleCount and IsAlive drop only after Clear or a restarting Simulate.
		/// </summary>
		public void Emit( int count ) { m_Emitted += count; }
		// Fast-forwards by t seconds and leaves the system paused (restart first clears it).
		public void Simulate( float t, bool withChildren = true, bool restart = true )
		{
			// t is ignored: no particles are emitted or aged over the simulated time, unlike
			// Unity's Simulate.
			ForTree( withChildren, p => { if( restart ) p.m_Emitted = 0; p.m_Paused = true; } );
		}
		public bool IsAlive() { return IsAlive( true ); }
		public bool IsAlive( bool withChildren ) { bool alive = false; ForTree( withChildren, p => alive |= p.m_Playing || p.m_Emitted > 0 ); return alive; }

		// A system set to play on awake starts each time its object becomes active.
		void OnEnable() { if( m_Main.playOnAwake ) Play( false ); }

		void ForTree( bool withChildren, System.Action<ParticleSystem> action )
		{
			if( withChildren ) foreach( var p in GetComponentsInChildren<ParticleSystem>( true ) ) action( p );
			else action( this );
		}
	}
}
