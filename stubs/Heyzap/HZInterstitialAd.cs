// Stand-in for the Heyzap ads SDK's HZInterstitialAd; only what src/ calls. No network:
// the SDK fetches interstitials itself after HeyzapAds.start; show runs "show" then "hide".
using UnityEngine;

public class HZInterstitialAd : MonoBehaviour
{
	public delegate void AdDisplayListener(string state, string tag);

	private static readonly HZAdState s_Ad = new HZAdState();

	public static void setDisplayListener(AdDisplayListener listener) { s_Ad.m_Listener = listener == null ? null : new System.Action<string, string>(listener); }
	internal static void AutoFetch() { s_Ad.Fetch(); }
	public static bool isAvailable() { return s_Ad.m_Available; }

	// After an interstitial the SDK fetches the next one itself, so it stays available.
	public static void show() { s_Ad.Show(false, "show", "hide"); }
}
