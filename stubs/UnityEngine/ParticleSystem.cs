// Stand-in for Unity (UnityEngine): ParticleSystem: play state and module settings kept, no particles simulated.
namespace UnityEngine
{
	public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
	public enum ParticleSystemSimulationSpace { Local, World, Custom }

	public struct ParticleSystemMinMaxCurve
	{
		public float constant { get; set; }
		public float constantMin { get; set; }
		public float constantMax { get; set; }
		public ParticleSystemMinMaxCurve( float constant ) : this() { this.constant = constantMin = constantMax = constant; }
		public static implicit operator ParticleSystemMinMaxCurve( float constant ) { return new ParticleSystemMinMaxCurve( constant ); }
	}

	public struct ParticleSystemMinMaxGradient
	{
		public Color color { get; set; }
		public ParticleSystemMinMaxGradient( Color color ) : this() { this.color = color; }
		public static implicit operator ParticleSystemMinMaxGradient( Color color ) { return new ParticleSystemMinMaxGradient( color ); }
	}

	public sealed class ParticleSystem : Component
	{
		internal bool m_Playing, m_Paused;
		internal int m_Emitted;
		internal MainSettings m_Main = new MainSettings();
		internal EmissionSettings m_Emission = new EmissionSettings();

		internal class MainSettings
		{
			public float duration = 5f, simulationSpeed = 1f;
			public bool loop = true, playOnAwake = true;
			public int maxParticles = 1000;
			public ParticleSystemMinMaxCurve startLifetime = 5f, startSpeed = 5f, startSize = 1f, startDelay = 0f;
			public ParticleSystemMinMaxGradient startColor = Color.white;
			public ParticleSystemSimulationSpace simulationSpace;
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
			public bool playOnAwake { get { return m.playOnAwake; } set { m.playOnAwake = value; } }
			public int maxParticles { get { return m.maxParticles; } set { m.maxParticles = value; } }
			public float simulationSpeed { get { return m.simulationSpeed; } set { m.simulationSpeed = value; } }
			public ParticleSystemMinMaxCurve startLifetime { get { return m.startLifetime; } set { m.startLifetime = value; } }
			public ParticleSystemMinMaxCurve startSpeed { get { return m.startSpeed; } set { m.startSpeed = value; } }
			public ParticleSystemMinMaxCurve startSize { get { return m.startSize; } set { m.startSize = value; } }
			public ParticleSystemMinMaxCurve startDelay { get { return m.startDelay; } set { m.startDelay = value; } }
			public ParticleSystemMinMaxGradient startColor { get { return m.startColor; } set { m.startColor = value; } }
			public ParticleSystemSimulationSpace simulationSpace { get { return m.simulationSpace; } set { m.simulationSpace = value; } }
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
		public bool isPlaying { get { return m_Playing && !m_Paused && gameObject.activeInHierarchy; } }
		public bool isPaused { get { return m_Paused; } }
		public bool isStopped { get { return !m_Playing; } }
		public bool isEmitting { get { return isPlaying && m_Emission.enabled; } }
		public int particleCount { get { return m_Emitted; } }
		public float time { get; set; }

		public void Play() { Play( true ); }
		public void Play( bool withChildren ) { ForTree( withChildren, p => { p.m_Playing = true; p.m_Paused = false; } ); }
		public void Stop() { Stop( true ); }
		public void Stop( bool withChildren, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting )
		{
			ForTree( withChildren, p => { p.m_Playing = false; p.m_Paused = false; if( stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear ) p.m_Emitted = 0; } );
		}
		public void Pause() { Pause( true ); }
		public void Pause( bool withChildren ) { ForTree( withChildren, p => p.m_Paused = true ); }
		public void Clear() { Clear( true ); }
		public void Clear( bool withChildren ) { ForTree( withChildren, p => p.m_Emitted = 0 ); }
		public void Emit( int count ) { m_Emitted += count; }
		public void Simulate( float t, bool withChildren = true, bool restart = true ) { time = t; }
		public bool IsAlive() { return IsAlive( true ); }
		public bool IsAlive( bool withChildren ) { bool alive = false; ForTree( withChildren, p => alive |= p.m_Playing || p.m_Emitted > 0 ); return alive; }

		void ForTree( bool withChildren, System.Action<ParticleSystem> action )
		{
			if( withChildren ) foreach( var p in GetComponentsInChildren<ParticleSystem>( true ) ) action( p );
			else action( this );
		}
	}
}
