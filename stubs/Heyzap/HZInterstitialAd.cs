// Stand-in for the Heyzap ads SDK's HZInterstitialAd; only what src/ calls. No network:
// the SDK fetches interstitials itself after HeyzapAds.start; show runs "show" then "hide".
using UnityEngine;

public class HZInterstitialAd : MonoBehaviour
{
	public delegate void AdDisplayListener(string state, string tag);

	private static AdDisplayListener s_Listener;
	private static bool s_Available;

	public static void setDisplayListener(AdDisplayListener listener)
	{
		s_Listener = listener;
	}

	internal static void AutoFetch()
	{
		s_Available = true;
		Raise("available");
	}

	public static bool isAvailable()
	{
		return s_Available;
	}

	// After an interstitial the SDK fetches the next one itself, so it stays available.
	public static void show()
	{
		if (!s_Available)
		{
			Raise("failed");
			return;
		}
		Raise("show");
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
