// Stand-in for the Unity engine's Random (UnityEngine); only what src/ calls.
namespace UnityEngine
{
	public static class Random
	{
		// Seeded from the clock as on a device, or from GAME_SEED where the host sets it, so that a run can be repeated.
		static System.Random s_Rng = int.TryParse(System.Environment.GetEnvironmentVariable("GAME_SEED"), out int seed) ? new System.Random(seed) : new System.Random();

		// A number in [0, 1], both ends included.
		static float value { get { return s_Rng.Next(0, 0x1000001) / (float)0x1000000; } }

		// Both ends included.
		public static float Range(float min, float max) { return min + (max - min) * value; }

		// max excluded; min returned when both are equal; for min > max the result is in (max, min].
		public static int Range(int min, int max)
		{
			if (max > min) return min + s_Rng.Next(max - min);
			if (max == min) return min;
			return min - s_Rng.Next(min - max);
		}
	}
}
