using UnityEngine;

public class BloodDecalSphere : MonoBehaviour 
{
	private Transform  	m_BloodDecal;
	private Quaternion 	m_DecalRotation;
	private Vector3		m_DecalPosition;
	public  float 		m_DecalHeightFromGround;
	public  int 		m_DecalSphereType;
	private int			m_TileLayer 				 = 8;
	public 	float 		m_SphereSpeed;

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	private void Start()
	{
	}
	
	private void Update()
	{
		if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.ReturnMainMenu || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart)
		{
			SelfPooling();
		}

		// Moves forward on its own until it hits the tile layer.
		transform.Translate(Vector3.forward * GlobalVariables.m_GlobalSpeedFactor * m_SphereSpeed * Time.deltaTime);
	}

	private void SelfPooling()
	{
		if (m_DecalSphereType == 1)
		{
			ObjectPool.AddIdleBloodDecalSphere1(this);
		}
		else
		{
			ObjectPool.AddIdleBloodDecalSphere2(this);
		}
	}

	private void OnCollisionEnter(Collision col)
	{
		// Check for if the sphere has collided with the tile.
		if (col.collider.gameObject.layer == m_TileLayer)
		{
			//set the rotation and position of the decal
			m_DecalRotation 	 = Quaternion.FromToRotation(Vector3.up, col.contacts[0].normal);
			m_DecalPosition 	 = col.contacts[0].point;
			m_DecalPosition.y 	+= m_DecalHeightFromGround;
			
			if (m_DecalSphereType == 1)
			{
				// Set the active blood decal 1 from object pool.
				m_BloodDecal 		 = ObjectPool.GetIdleBloodDecal1();

				// Check that active blood decal is not null.
				if (m_BloodDecal != null)
				{
					// Set its position and rotation.
					m_BloodDecal.position	= m_DecalPosition;
					m_BloodDecal.rotation	= m_DecalRotation;

					// The sphere is pooled only after a decal was obtained. With an empty decal
					// pool the sphere keeps flying.
					ObjectPool.AddIdleBloodDecalSphere1(this);
				}
			}
			else
			{
				// Set the active blood decal 2 from object pool.
				m_BloodDecal 		 = ObjectPool.GetIdleBloodDecal2();

				// Check that active blood decal is not null.
				if (m_BloodDecal != null)
				{
					// Set its position and rotation.
					m_BloodDecal.position = m_DecalPosition;
					m_BloodDecal.rotation = m_DecalRotation;

					ObjectPool.AddIdleBloodDecalSphere2(this);
				}
			}
		}
	}
}
