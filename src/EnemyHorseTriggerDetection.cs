/*
 * Puts the parent's StateManager into the Dead state as soon as any collider enters this trigger.
 */
using UnityEngine;
public class EnemyHorseTriggerDetection:TriggerDetectionBase
{
	public override void Start()
	{
		m_StateManager=transform.parent.GetComponent<StateManager>();
	}
	public override void OnTriggerEnter(Collider col)
	{
		m_StateManager.ChangeState(GlobalVariables.AIStates.Dead);
	}
}
