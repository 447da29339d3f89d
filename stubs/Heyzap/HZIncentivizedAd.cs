// Stand-in for the Heyzap ads SDK's HZIncentivizedAd (rewarded video); only what src/ calls. No network:
// fetch answers "available" at once; show runs the ad's events in the SDK's order.
using UnityEngine;

public class HZIncentivizedAd : MonoBehaviour
{
	public delegate void AdDisplayListener(string state, string tag);

	private static AdDisplayListener s_Listener;
	private static bool s_Available;

	public static void setDisplayListener(AdDisplayListener listener)
	{
		s_Listener = listener;
	}

	public static void fetch()
	{
		if (!HeyzapAds.s_Started)
		{
			Raise("fetch_failed");
			return;
		}
		s_Available = true;
		Raise("available");
	}

	public static bool isAvailable()
	{
		return s_Available;
	}

	// The ad is used up by showing it; the player watches it to the end.
	public static void show()
	{
		if (!s_Available)
		{
			Raise("failed");
			return;
		}
		s_Available = false;
		Raise("show");
		Raise("incentivized_result_complete");
		Raise("hide");
	}

	private static void Raise(string state)
	{
		if (s_Listener != null)
		{
			s_Listener(state, HeyzapAds.DefaultTag);
		}
	}
}
