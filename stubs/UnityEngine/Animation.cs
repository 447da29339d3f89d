// Stand-in for the Unity engine's legacy animation (UnityEngine: Animation, AnimationState, AnimationClip, AnimationEvent,
// AnimationBlendMode, PlayMode, WrapMode); only what src/ calls. No poses: clips are named lengths whose time advances each
// frame, a non-looping clip stops at its end, cross-fades move the weights, and AnimationEvents fire by SendMessage when
// the playing time crosses them. Clips are art and are not here: a clip asked for by name that the Animation lacks is a
// placeholder, shared by name as clip assets are, with a length of its own (1 second unless the host set another).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public sealed class AnimationClip : Object
	{
		/// <summary>Placeholder clips by name; the host may put clips with their own lengths here before the scenes load.</summary>
		internal static readonly Dictionary<string, AnimationClip> s_Placeholders = new Dictionary<string, AnimationClip>();
		internal const float PlaceholderLength = 1f;

		internal float m_Length;
		internal readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();
		public WrapMode wrapMode;

		public AnimationClip() {}
		internal AnimationClip(string name, float length, WrapMode wrapMode = WrapMode.Default) { this.name = name; m_Length = length; this.wrapMode = wrapMode; }

		public float length { get { return m_Length; } }

		/// <summary>Adds to the clip itself, so every Animation playing this clip fires it, as in Unity.</summary>
		public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }

		internal static AnimationClip Placeholder(string name)
		{
			AnimationClip clip;
			if (!s_Placeholders.TryGetValue(name, out clip)) s_Placeholders[name] = clip = new AnimationClip(name, PlaceholderLength);
			return clip;
		}
	}

	public sealed class AnimationState
	{
		internal Animation m_Animation;
		internal AnimationClip m_Clip;
		internal string m_Name;
		internal bool m_Enabled;
		internal float m_Time;
		internal float m_Weight;
		internal float m_TargetWeight, m_FadeRate;
		public float speed = 1f;
		public int layer;
		public AnimationBlendMode blendMode;
		public WrapMode wrapMode;

		internal AnimationState(Animation animation, AnimationClip clip, string name)
		{
			m_Animation = animation; m_Clip = clip; m_Name = name; wrapMode = clip.wrapMode;
		}

		public string name { get { return m_Name; } set { m_Name = value; } }
		public AnimationClip clip { get { return m_Clip; } }
		public float length { get { return m_Clip.length; } }
		public float time { get { return m_Time; } set { m_Time = value; } }
		public float normalizedTime
		{
			get { return length > 0f ? m_Time / length : 0f; }
			set { m_Time = value * length; }
		}
		/// <summary>Set by hand, the weight holds and any fade on this state ends.</summary>
		public float weight { get { return m_Weight; } set { m_Weight = m_TargetWeight = value; m_FadeRate = 0f; } }
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		internal WrapMode EffectiveWrapMode
		{
			get
			{
				if (wrapMode != WrapMode.Default) return wrapMode;
				if (m_Animation.wrapMode != WrapMode.Default) return m_Animation.wrapMode;
				return WrapMode.Once;
			}
		}

		internal void Stop() { m_Enabled = false; m_Time = 0f; m_Weight = m_TargetWeight = 0f; m_FadeRate = 0f; }

		internal void FadeTo(float target, float fadeLength)
		{
			m_TargetWeight = target;
			if (fadeLength <= 0f) { m_Weight = target; m_FadeRate = 0f; }
			else m_FadeRate = Math.Abs(target - m_Weight) / fadeLength;
		}

		internal void Advance(float deltaTime)
		{
			if (m_FadeRate > 0f)
			{
				float step = m_FadeRate * deltaTime;
				m_Weight = Math.Abs(m_TargetWeight - m_Weight) <= step ? m_TargetWeight : m_Weight + Math.Sign(m_TargetWeight - m_Weight) * step;
				if (m_Weight == m_TargetWeight) m_FadeRate = 0f;
				if (m_Weight <= 0f && m_TargetWeight <= 0f) { Stop(); return; }
			}
			float from = m_Time, to = m_Time + deltaTime * speed, len = length;
			WrapMode mode = EffectiveWrapMode;
			bool fire = m_Weight > 0f;
			if (mode == WrapMode.Once && (len <= 0f || (speed >= 0f ? to >= len : to <= 0f)))
			{
				if (fire) Fire(from, speed >= 0f ? len : 0f, true);
				Stop();
				return;
			}
			m_Time = to;
			if (!fire || speed == 0f) return;
			if (mode == WrapMode.ClampForever) { Fire(Clamp(from, len), Clamp(to, len), to >= len || to <= 0f); return; }
			if (len <= 0f) return;
			// Loop and PingPong: the events of each pass through the clip that this step covers.
			float a = from, b = to;
			for (int pass = 0; pass < 64 && (speed > 0f ? a < b : a > b); pass++)
			{
				float cycle = (float)Math.Floor(a / len) * len;
				if (speed < 0f && a - cycle == 0f) cycle -= len;
				float local = a - cycle, end = speed > 0f ? Math.Min(b - cycle, len) : Math.Max(b - cycle, 0f);
				bool edge = speed > 0f ? end >= len : end <= 0f;
				Fire(local, end, edge);
				a = end + cycle;
			}
		}

		static float Clamp(float t, float len) { return Math.Max(0f, Math.Min(len, t)); }

		// Fires the clip's events between from and to in the playing direction: from is included, to only at the clip's edge.
		void Fire(float from, float to, bool includeEnd)
		{
			foreach (AnimationEvent e in m_Clip.m_Events.ToArray())
			{
				bool hit = to >= from
					? e.time >= from && (e.time < to || (includeEnd && e.time == to))
					: e.time <= from && (e.time > to || (includeEnd && e.time == to));
				if (hit && m_Animation != null && !m_Animation.m_Destroyed)
					m_Animation.gameObject.SendMessage(e.functionName, null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public sealed class Animation : Behaviour
	{
		internal List<AnimationState> m_States = new List<AnimationState>();
		AnimationClip m_Clip;
		bool m_Touched;
		public bool playAutomatically = true;
		public WrapMode wrapMode;

		/// <summary>The default clip; the first clip added becomes it when none is set, as the editor does.</summary>
		public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; if (value != null && Find(value.name) == null) AddClip(value, value.name); } }
		public bool isPlaying { get { return m_States.Exists(s => s.m_Enabled); } }

		/// <summary>The state of the named clip; a missing one is added as a placeholder clip (art is not here).</summary>
		public AnimationState this[string name]
		{
			get
			{
				AnimationState state = Find(name);
				if (state == null) { AddClip(AnimationClip.Placeholder(name), name); state = Find(name); }
				return state;
			}
		}

		AnimationState Find(string name) { return m_States.Find(s => s.m_Name == name); }

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState old = Find(newName);
			if (old != null) m_States.Remove(old);
			m_States.Add(new AnimationState(this, clip, newName));
			if (m_Clip == null) m_Clip = clip;
		}

		public bool Play() { return Play(PlayMode.StopSameLayer); }
		public bool Play(PlayMode mode) { return m_Clip != null && Play(m_Clip.name, mode); }
		public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
		{
			m_Touched = true;
			AnimationState state = this[animation];
			foreach (AnimationState s in m_States)
				if (s != state && (mode == PlayMode.StopAll || s.layer == state.layer)) s.Stop();
			state.m_Enabled = true;
			state.FadeTo(1f, 0f);
			return true;
		}

		public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer)
		{
			m_Touched = true;
			AnimationState state = this[animation];
			foreach (AnimationState s in m_States)
				if (s != state && s.m_Enabled && (mode == PlayMode.StopAll || s.layer == state.layer)) s.FadeTo(0f, fadeLength);
			if (!state.m_Enabled) { state.m_Enabled = true; state.m_Weight = 0f; }
			state.FadeTo(1f, fadeLength);
		}

		public void Stop() { m_Touched = true; foreach (AnimationState s in m_States) s.Stop(); }
		public void Stop(string name) { m_Touched = true; AnimationState s = Find(name); if (s != null) s.Stop(); }
		public bool IsPlaying(string name) { AnimationState s = Find(name); return s != null && s.m_Enabled; }

		internal override void EngineTick(float deltaTime)
		{
			// Play Automatically: the default clip starts with the object unless a script played or stopped something first.
			if (!m_Touched) { m_Touched = true; if (playAutomatically && m_Clip != null && !isPlaying) Play(); }
			foreach (AnimationState s in m_States.ToArray())
				if (s.m_Enabled) s.Advance(deltaTime);
		}

		internal override void OnInstantiated()
		{
			// Each copy gets states of its own on the same (shared) clips.
			List<AnimationState> copies = new List<AnimationState>();
			foreach (AnimationState s in m_States)
			{
				AnimationState c = new AnimationState(this, s.m_Clip, s.m_Name)
				{
					speed = s.speed, layer = s.layer, blendMode = s.blendMode, wrapMode = s.wrapMode,
					m_Enabled = s.m_Enabled, m_Time = s.m_Time, m_Weight = s.m_Weight, m_TargetWeight = s.m_TargetWeight, m_FadeRate = s.m_FadeRate
				};
				copies.Add(c);
			}
			m_States = copies;
			m_Touched = false;
		}
	}
}
