/*
 * Switches the active game mode between a runner type and a warrior type on random timers, and
 * tells the chosen mode which enemy and powerup prefabs it may use. SetGameType disables the old
 * mode, picks the next one and asks it for a duration. It then sets up the mode's prefab lists and
 * any boost or reduce event and enables it. Finally it restarts a coroutine that calls SetGameType
 * again when the duration ends.
 */
using UnityEngine;
using System.Collections;

public class SpawnManager2 : MonoBehaviour
{
    public GameObject[] m_AllEnemyPrefabs;
    private GameObject[] _EnableEnemyPrefabs;

    /// <summary>
    /// Enemy prefab count for player levels 0 to 3; higher levels use all prefabs.
    /// </summary>
    private int[] _EnableEnemyCountByLevel = { 4, 5, 6, 7 };

    public GameObject[] m_AllPowerupPrefabs;
    private GameObject[] _EnablePowerupPrefabs;
    private int[] _EnablePowerupCountByLevel = { 2, 3, 4, 5 };
    private int _MaxPurchasedSpellIndex;

    private int _RandomEventType;
    /// <summary>
    /// Percent chance, out of 100, of picking the runner type when the last mode was not runner.
    /// </summary>
    private float _RunnerGameTypeChance = 30;
    private bool _IsRunnerGameType;

    public GameTypeBase[] m_GameTypes;
    private GameTypeBase _CurrentGameType;
    public float _GameTypeChangeTime;

    public void Reset()
    {
        SetGameType();
    }

    private void Start()
    {
        _RandomEventType = GlobalVariables.m_RandomEventType;

        // m_GameTypes must hold the runner type at index 0 and the warrior type at index 1, or
        // these casts throw.
        GlobalVariables.m_RunnerGameType = (RunnerGameType)m_GameTypes[0];
        GlobalVariables.m_WarriorGameType = (WarriorGameType)m_GameTypes[1];

        SetGameType();
    }

    private void SetGameType()
    {
        if (_CurrentGameType != null)
        {
            _CurrentGameType.enabled = false;
        }

        // A runner round is always followed by a warrior round, so the runner type never runs
        // twice in a row.
        if (_IsRunnerGameType == true)
        {
            _CurrentGameType = m_GameTypes[1];
            _IsRunnerGameType = false;
        }

        else
        {
            if (Random.Range(0, 100.0f) <= _RunnerGameTypeChance)
            {
                _CurrentGameType = m_GameTypes[0];
                _IsRunnerGameType = true;
            }

            else
            {
                _CurrentGameType = m_GameTypes[1];
                _IsRunnerGameType = false;
            }
        }

        // Prefabs are set before the boost event because SetEnablePrefabs rebuilds the warrior's
        // percentage tables, which SetSpawnPercentage then changes; the reverse order would lose
        // the boost.
        _GameTypeChangeTime = _CurrentGameType.SetGameTypeDuration();
        SetEnablePrefabs();
        SetBoostReduce();

        _CurrentGameType.enabled = true;

        // Stopping by name first keeps a single timer running when Reset calls SetGameType while a
        // wait is pending.
        StopCoroutine("CheckGameTypeTime");
        StartCoroutine("CheckGameTypeTime");
    }

    private IEnumerator CheckGameTypeTime()
    {
        yield return new WaitForSeconds(_GameTypeChangeTime);
        SetGameType();
    }

    private void SetEnablePrefabs()
    {
        if (_IsRunnerGameType == true)
        {
            return;
        }

        # region Set Enemy Prefabs want to spawn depend on level

        // Example: at level 1, the first _EnableEnemyCountByLevel[1] = 5 prefabs of
        // m_AllEnemyPrefabs are enabled.
        if (GlobalVariables.m_AllData.m_PlayerData.m_Level <= 3)
        {
            _EnableEnemyPrefabs = new GameObject[_EnableEnemyCountByLevel[GlobalVariables.m_AllData.m_PlayerData.m_Level]];
            for (int i = 0; i < _EnableEnemyPrefabs.Length; i++)
            {
                _EnableEnemyPrefabs[i] = m_AllEnemyPrefabs[i];
            }
        }
        else
        {
            _EnableEnemyPrefabs = m_AllEnemyPrefabs;
        }

        #endregion

        # region Set Powerup Prefabs want to spawn depend on level

        if (GlobalVariables.m_AllData.m_PlayerData.m_Level <= 3)
        {
            // The first spell with level -1 ends the purchased run. With no such spell,
            // _MaxPurchasedSpellIndex keeps its earlier value.
            for (int i = 0; i < GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells.Length; i++)
            {
                if (GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[i].m_CurrentSpellLevel == -1)
                {
                    _MaxPurchasedSpellIndex = i - 1;
                    break;
                }
            }

            // The larger of the purchased count and the level count is used. Example: at level 1
            // (count 3), spell levels 2, 1, 0, 0, -1 give index 3, so 4 powerup prefabs are
            // enabled.
            if (_MaxPurchasedSpellIndex + 1 > _EnablePowerupCountByLevel[GlobalVariables.m_AllData.m_PlayerData.m_Level])
            {
                _EnablePowerupPrefabs = new GameObject[_MaxPurchasedSpellIndex + 1];
            }
            else
            {
                _EnablePowerupPrefabs = new GameObject[_EnablePowerupCountByLevel[GlobalVariables.m_AllData.m_PlayerData.m_Level]];
            }

            for (int i = 0; i < _EnablePowerupPrefabs.Length; i++)
            {
                _EnablePowerupPrefabs[i] = m_AllPowerupPrefabs[i];
            }
        }
        else
        {
            _EnablePowerupPrefabs = m_AllPowerupPrefabs;
        }

        # endregion

        _CurrentGameType.SetEnablePrefabs(_EnableEnemyPrefabs, _EnablePowerupPrefabs);
    }

    private void SetBoostReduce()
    {
        // Event type 1 boosts, type 2 reduces, and any other value leaves the percentages as set.
        if (_RandomEventType == 1)
        {
            _CurrentGameType.SetBoostReduse(true);
        }

        else if (_RandomEventType == 2)
        {
            _CurrentGameType.SetBoostReduse(false);
        }
    }
}
