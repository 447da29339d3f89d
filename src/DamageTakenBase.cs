/*
 * Damage-taken state for a mounted enemy. Enter cross-fades the mounted man into the configured
 * hit animation and plays the optional hit and blood sounds. Execute counts time while still
 * running MoveBase movement, and the state asks for Move once that time reaches the animation
 * length. Exit restores the riding animation for a living enemy and zeroes the timer.
 */
using UnityEngine;

public class DamageTakenBase: MonoBehaviour {

	private string m_EnemyRidingAnimation = "Riding";
	[HideInInspector]
	public bool m_IsActive;
	public Transform MY_TRANSFORM;
	private MoveBase m_MoveBase;
	private HorseWarrior m_HorseWarrior;

	public string m_EnemyDeathFrontAnimation;
	public float m_AnimationPlayTime;
	public float m_AnimationFadeTime;
	private float m_ElapsedTime = 0;
	public SoundFx m_DamageTakenSound;
	public SoundFx m_BloodSound;

	public virtual void Start() {
		MY_TRANSFORM = transform; //prevent .transform call each time
		m_HorseWarrior = MY_TRANSFORM.GetComponent<HorseWarrior>();
		m_MoveBase = MY_TRANSFORM.GetComponent<MoveBase>();
	}

	public virtual void Enter() {
		//set the takendamage animation type
		m_HorseWarrior.m_MountedManAnimation.CrossFade(m_EnemyDeathFrontAnimation, m_AnimationFadeTime);
		if(m_DamageTakenSound != null) {
			m_DamageTakenSound.PlayWithoutAnyRestriction();
		}
		if(m_BloodSound != null) {
			m_BloodSound.PlayWithoutAnyRestriction();
		}
	}

	public virtual void Execute() {
		m_ElapsedTime += Time.deltaTime;
		m_MoveBase.Execute();
	}
	public virtual GlobalVariables.AIStates CheckNextStateConditions() {
		// A zero m_AnimationPlayTime returns Move on the first check, since the timer already
		// equals it.
		if(m_ElapsedTime >= m_AnimationPlayTime) {
			return GlobalVariables.AIStates.Move;
		}
		return GlobalVariables.AIStates.None;
	}

	public virtual void Exit() {
		//return the normal animation
		if(m_HorseWarrior.m_IsEnemyAlive) {
			m_HorseWarrior.m_MountedManAnimation.CrossFade(m_EnemyRidingAnimation);
		}
		// The timer only restarts from zero if Exit runs before the next entry.
		m_ElapsedTime = 0;
	}
}
