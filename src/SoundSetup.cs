/*
 * Pushes settings from this object onto a list of target transforms. SetDefaultValue writes one
 * default volume into each target's SoundFx, and SetupAudioSourceProperties copies this object's
 * AudioSource max distance to every source under each target. Null targets are skipped in both.
 */
using UnityEngine;

public class SoundSetup : MonoBehaviour 
{
	public Transform[] m_Targets;
	private Transform _CurrentTarget;
	private SoundFx _TargetSoundFx;
	private AudioSource[] _TargetAudioSources;
	public float m_DefaultValue;
	
	private AudioSource _OperantAudioSource;
	
	public void SetDefaultValue()
	{
		foreach (Transform target in m_Targets)
		{
			if (target == null) continue;
			_CurrentTarget = target;
			if(_CurrentTarget == null) continue;
			_TargetSoundFx = _CurrentTarget.GetComponent<SoundFx>();
			// Each non-null target needs a SoundFx, because the GetComponent result is used
			// directly.
			_TargetSoundFx.m_DefaultVolume = m_DefaultValue;
		}
	}
	
	public void SetupAudioSourceProperties()
	{
		_OperantAudioSource = transform.GetComponent<AudioSource>();
		foreach (Transform target in m_Targets)
		{
			_CurrentTarget = target;
			if(_CurrentTarget == null) continue;
			_TargetAudioSources = _CurrentTarget.GetComponentsInChildren<AudioSource>();
			foreach (AudioSource audioSource in _TargetAudioSources)
			{
				if (audioSource == null) continue;
				audioSource.maxDistance = _OperantAudioSource.maxDistance;
			}
		}
	}
	
	public void ApplyPrefabs()
	{
		foreach (Transform target in m_Targets)
		{
			Transform t = null;
			t = target;
			if (t == null) continue;
			while(t.parent != null) t = t.parent;
		}
	}
}
