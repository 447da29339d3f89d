// Stand-in for NGUI's NGUITools helper class; only what src/ calls.
using UnityEngine;

public static class NGUITools
{
	/// <summary>A random integer from min to max, both included.</summary>
	public static int RandomRange(int min, int max)
	{
		if (min == max) return min;
		return Random.Range(min, max + 1);
	}
}
