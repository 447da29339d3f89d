using UnityEngine;

/// <summary>
/// On each armour prefab: the nodes ItemSelection hangs the fur and weapons on, the armour clink
/// sounds MountedUnitMoveAnimationEvent plays, and the bone list RiderRagdoll copies its pose from.
/// </summary>
public class RiderAnimationSetup : MonoBehaviour
{
	public Transform m_RootNode;
	public Transform[] m_RagdollNodes;

	public Transform m_FurTransform;
	public Transform m_RightHandNode;
	public Transform m_RiderBowNode;
	public Transform m_RiderSwordNode;

	public SoundFx m_RiderPlateArmorSound;
	public SoundFx m_RiderChainArmorSound;

	/// <summary>
	/// Root and all children, inactive ones included, in hierarchy order, the same way
	/// RiderRagdoll gathers its own nodes, so the two lists match index for index.
	/// </summary>
	public void GetRagdollNodes()
	{
		m_RagdollNodes = m_RootNode.GetComponentsInChildren<Transform>(true);
	}
}
