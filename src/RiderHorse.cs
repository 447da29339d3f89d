using UnityEngine;

/// <summary>
/// On each horse-armour prefab (the horse itself): the saddle the rider sits on, the renderers
/// ItemSelection colours, and the bone list RiderRagdoll copies the horse pose from.
/// </summary>
public class RiderHorse : MonoBehaviour
{
	public Transform m_Saddle;
	public Renderer m_HorseRenderer;
	public Transform m_TailTransparent;

	public Transform m_RootNode;
	public Transform[] m_RagdollNodes;

	/// <summary>
	/// Gathered like RiderRagdoll's horse nodes so both lists match index for index.
	/// </summary>
	public void GetRagdollNodes()
	{
		m_RagdollNodes = m_RootNode.GetComponentsInChildren<Transform>(true);
	}
}
