// Stand-in for the Heyzap ads SDK's HZInterstitialAd; only what src/ calls. No network:
// the SDK fetches interstitials itself after HeyzapAds.start; show runs "show", and "hide" when the player closes the ad.
using UnityEngine;

public class HZInterstitialAd : MonoBehaviour
{
	public delegate void AdDisplayListener(string state, string tag);

	// How long the player looks at an interstitial before closing it (a guess).
	private const float ShownSeconds = 5f;

	private static readonly HZAdState s_Ad = new HZAdState("interstitial");

	private float m_ClosedAt;

	public static void setDisplayListener(AdDisplayListener listener) { s_Ad.m_Listener = listener == null ? null : new System.Action<string, string>(listener); }
	internal static void AutoFetch() { s_Ad.Fetch(); }
	public static bool isAvailable() { return s_Ad.m_Available; }

	// After an interstitial the SDK fetches the next one itself, so it stays available. The ad stays on screen, over
	// every scene, until the player closes it.
	public static void show()
	{
		if (s_Ad.Show(false, "show"))
		{
			GameObject ad = new GameObject("HZInterstitialAd", typeof(HZInterstitialAd));
			ad.GetComponent<HZInterstitialAd>().m_ClosedAt = Time.realtimeSinceStartup + ShownSeconds;
			DontDestroyOnLoad(ad);
		}
	}

	void Update()
	{
		if (Time.realtimeSinceStartup < m_ClosedAt)
		{
			return;
		}
		s_Ad.Raise("hide");
		Destroy(gameObject);
	}
}
