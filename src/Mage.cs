/*
 * Declares a mage enemy type adding nothing beyond what EnemyBase provides.
 */
using UnityEngine;

public class Mage : EnemyBase 
{

}
