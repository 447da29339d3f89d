/*
 * Keeps the GameObject it is attached to alive across scene loads.
 */
using UnityEngine;

public class DontDestroyOnLoadScript : MonoBehaviour
{
	private void Awake()
	{
		DontDestroyOnLoad( transform.gameObject);
	}

}
