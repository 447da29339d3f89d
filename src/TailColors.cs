/*
 * Holds one inspector-set color for each of five named horse classes.
 */
using UnityEngine;

public class TailColors : MonoBehaviour {

	public Color SaddleHorse;
	public Color Hunter;
	public Color Charger;
	public Color WarHorse;
	public Color HeavyWarHorse;
}
