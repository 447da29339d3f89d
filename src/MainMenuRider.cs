using UnityEngine;

/// <summary>
/// Menu-scene stand for the rider: ItemSelection seats each newly built horse here, and the menu
/// puts the stand and the horse back to their start pose before the market or character screen.
/// </summary>
public class MainMenuRider : MonoBehaviour
{
	public Transform m_RiderHorse;

	private Vector3 m_StartPosition;
	private Quaternion m_StartRotation;

	void Awake()
	{
		m_StartPosition = transform.position;
		m_StartRotation = transform.rotation;
	}

	public void SetRiderHorsePosition(Transform riderHorse)
	{
		m_RiderHorse = riderHorse;
		m_RiderHorse.parent = transform;
		m_RiderHorse.localPosition = Vector3.zero;
		m_RiderHorse.localRotation = Quaternion.identity;
	}

	public void ResetPosition()
	{
		transform.position = m_StartPosition;
		transform.rotation = m_StartRotation;

		if (m_RiderHorse != null)
		{
			m_RiderHorse.localPosition = Vector3.zero;
			m_RiderHorse.localRotation = Quaternion.identity;
		}
	}
}
