/*
 * Manages the TrailRenderers on a weapon object that survives scene loads. InitializeTrail
 * restores the default lifetimes and enables the trails. While the object has no parent, Update
 * shrinks each trail's lifetime toward zero; once elapsed time reaches 1 it disables the trails,
 * and bow trails return to the pool.
 */
using UnityEngine;

public class WeaponTrail : MonoBehaviour 
{
    #region Members

    private Transform MY_TRANSFORM;

	public TrailRenderer[] m_Trails;
	public float[] m_DefaultLifeTimes;

    public GlobalVariables.WeaponTypes m_WeaponType;

	private float m_ElapsedTime;

    public float m_TimeFactor;

    #endregion

    #region Mono

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        MY_TRANSFORM=transform;
    }

    #endregion

    #region Methods

	public void InitializeTrail()
	{
		m_ElapsedTime=0;

		for(int i=0;i<m_Trails.Length;i++)
		{
            // m_DefaultLifeTimes needs at least as many entries as m_Trails.
            m_Trails[i].time = m_DefaultLifeTimes[i];
            m_Trails[i].enabled = true;
		}
	}

	void Update()
	{		
		if(MY_TRANSFORM.parent==null)
		{
            // m_TimeFactor sets the fade speed; with 2, elapsed time reaches 1 after 0.5 s.
            m_ElapsedTime += Time.deltaTime*m_TimeFactor;

            for (int i = 0; i < m_Trails.Length; i++)
            {
                // The lerp starts from the already-reduced lifetime each frame, so the shrink
                // compounds and reaches 0 when elapsed time hits 1.
                m_Trails[i].time = Mathf.Lerp(m_Trails[i].time, 0, m_ElapsedTime);
            }
			
			if(m_ElapsedTime>=1)
			{
				for(int i=0;i<m_Trails.Length;i++)
				{
					m_Trails[i].enabled=false;				
				}

                AddToPool();
			}
		}

	}

    private void AddToPool()
    {
        m_ElapsedTime = 0;

        // Only bow trails go back to the pool; other weapon types just stay disabled.
        if (m_WeaponType == GlobalVariables.WeaponTypes.Bow)
        {
            ObjectPool.AddIdleArrowTrail(this);
        }
    }

    #endregion
}
