// Stand-in for the Unity engine's ParticleSystem and ParticleSystemSimulationSpace (UnityEngine); only what src/ calls.
// No particles are drawn: a system emits while it plays (a non-looping one for its duration), and stays alive after
// emission stops for as long as its last particles live (startLifetime), unless cleared. Defaults are Unity's for a new
// system; effects are art, so the host sets loop, durations and lifetimes where a placeholder needs others.
namespace UnityEngine
{
	public enum ParticleSystemSimulationSpace { Local = 0, World = 1 }

	public sealed class ParticleSystem : Component
	{
		bool m_Playing;
		float m_Time;
		float m_ParticlesLeft;
		internal float m_Duration = 5f;
		public bool loop = true;
		public float startLifetime = 5f;
		public float startSpeed = 5f;
		public float startSize = 1f;
		public float playbackSpeed = 1f;
		public ParticleSystemSimulationSpace simulationSpace;

		public bool isPlaying { get { return m_Playing; } }

		ParticleSystem[] Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }

		public void Play(bool withChildren = true)
		{
			foreach (ParticleSystem ps in Systems(withChildren))
				if (!ps.m_Playing) { ps.m_Playing = true; ps.m_Time = 0f; }
		}

		/// <summary>Stops emitting; the particles already out live on for their lifetime.</summary>
		public void Stop(bool withChildren = true)
		{
			foreach (ParticleSystem ps in Systems(withChildren))
				if (ps.m_Playing) { ps.m_Playing = false; ps.m_ParticlesLeft = ps.startLifetime; }
		}

		/// <summary>Removes the particles that are out; a playing system goes on emitting.</summary>
		public void Clear(bool withChildren = true)
		{
			foreach (ParticleSystem ps in Systems(withChildren)) ps.m_ParticlesLeft = 0f;
		}

		public bool IsAlive(bool withChildren = true)
		{
			foreach (ParticleSystem ps in Systems(withChildren))
				if (ps.m_Playing || ps.m_ParticlesLeft > 0f) return true;
			return false;
		}

		internal override void EngineTick(float deltaTime)
		{
			float dt = deltaTime * playbackSpeed;
			if (m_Playing)
			{
				m_Time += dt;
				if (!loop && m_Time >= m_Duration) { m_Playing = false; m_ParticlesLeft = startLifetime; }
			}
			else if (m_ParticlesLeft > 0f) m_ParticlesLeft -= dt;
		}
	}
}
