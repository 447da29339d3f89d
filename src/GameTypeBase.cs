/*
 * Base for game modes: its virtual hooks do nothing and SetGameTypeDuration returns 0 unless
 * overridden, while subclasses read the duration interval.
 */
using UnityEngine;

public class GameTypeBase : MonoBehaviour
{
    public float[] m_GameTypeDurationInterval;

    public virtual void SetEnablePrefabs(GameObject[] enableEnemyPrefabs, GameObject[] enablePowerupPrefabs)
    {
    }

    public virtual void SetBoostReduse(bool isBoost)
    {
    }

    public virtual float SetGameTypeDuration()
    {
        return 0;
    }

    public virtual void OnEnable()
    {
    }
}
