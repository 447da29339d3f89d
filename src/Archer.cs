/*
 * Re-shows the archer's held spear whenever the enemy is enabled.
 */
using UnityEngine;

public class Archer : EnemyBase {
	public GameObject m_SpearGO;									//GameObject type
	void OnEnable () {
		if(!m_SpearGO.activeSelf)m_SpearGO.SetActive(true);
	}


}
