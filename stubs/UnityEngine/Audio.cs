// Stand-in for the Unity engine's audio (UnityEngine: AudioSource, AudioClip, AudioLowPassFilter, AudioDistortionFilter);
// only what src/ calls. No sound is made: a source plays its clip's length in real time (audio ignores Time.timeScale,
// as in Unity), then stops or, when looping, starts over. Sounds are art: the host makes placeholder clips of a length.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal float m_Length;
		public float length { get { return m_Length; } }

		/// <summary>A clip of lengthSamples samples at frequency Hz; here it holds only its length.</summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, m_Length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
		}
	}

	public sealed class AudioSource : Behaviour
	{
		bool m_Playing;
		/// <summary>Paused: Play goes on from here (the host prints the paused sources).</summary>
		internal bool m_Paused;
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public float maxDistance = 500f;
		public float time;
		/// <summary>The sources started since the host last looked (the host prints them).</summary>
		internal static readonly System.Collections.Generic.List<AudioSource> s_Started = new System.Collections.Generic.List<AudioSource>();

		/// <summary>A source whose object was deactivated or that was disabled has stopped, as in Unity.</summary>
		public bool isPlaying
		{
			get
			{
				if (m_Playing && !isActiveAndEnabled) Stop();
				return m_Playing && !m_Paused;
			}
		}

		/// <summary>Starts the clip, or goes on from where Pause left it; without a clip nothing plays, as in Unity.</summary>
		public void Play()
		{
			if (clip == null) return;
			if (!m_Paused) { time = 0f; s_Started.Add(this); }
			m_Playing = true;
			m_Paused = false;
		}
		public void Stop() { m_Playing = m_Paused = false; time = 0f; }
		public void Pause() { if (m_Playing) m_Paused = true; }

		internal override void EngineTick(float deltaTime)
		{
			if (!m_Playing || m_Paused || clip == null) return;
			time += Time.unscaledDeltaTime * System.Math.Abs(pitch);
			if (time < clip.length) return;
			if (loop && clip.length > 0f) time %= clip.length;
			else Stop();
		}
	}

	public sealed class AudioLowPassFilter : Behaviour
	{
		public float cutoffFrequency = 5000f;
		/// <summary>Spelled as in Unity 4's API.</summary>
		public float lowpassResonaceQ = 1f;
	}

	public sealed class AudioDistortionFilter : Behaviour
	{
		public float distortionLevel = 0.5f;
	}
}
