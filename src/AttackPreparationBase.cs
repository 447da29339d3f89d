/*
 * Base attack-preparation state for an enemy: Start caches the transform and EnemyBase, and every
 * virtual hook is empty or returns None; its exit hook is named OnExit, not Exit.
 */
using UnityEngine;

public class AttackPreparationBase : MonoBehaviour {

	[HideInInspector]
	public bool m_IsActive;
	[HideInInspector]
	public Transform MY_TRANSFORM;
	public EnemyBase m_EnemyBase;
	public float m_DistanceFromRunner;

	public virtual void Start() {
		MY_TRANSFORM = transform; //prevent .transform call each time
		m_EnemyBase = MY_TRANSFORM.GetComponent<EnemyBase>();
	}

	public virtual void Enter() {
	}

	public virtual void Execute() {
	}
	public virtual GlobalVariables.AIStates CheckNextStateConditions() {
		return GlobalVariables.AIStates.None;
	}

	public virtual void OnExit() {
	}
}
