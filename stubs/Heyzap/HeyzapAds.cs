// Stand-in for the Heyzap ads SDK's HeyzapAds (start-up); only what src/ calls. No network.
using UnityEngine;

public class HeyzapAds : MonoBehaviour
{
	public const int FLAG_NO_OPTIONS = 0;

	internal const string DefaultTag = "default";

	internal static bool s_Started;

	// The SDK fetches interstitials by itself once started, so they are available from here on.
	public static void start(string publisherId, int options)
	{
		s_Started = true;
		HZInterstitialAd.AutoFetch();
	}
}

/// <summary>One ad kind's listener and readiness; its events reach the listener in the order the SDK raises them.</summary>
internal sealed class HZAdState
{
	public System.Action<string, string> m_Listener;
	public bool m_Available;

	public void Raise(string state)
	{
		if (m_Listener != null)
		{
			m_Listener(state, HeyzapAds.DefaultTag);
		}
	}

	public void Fetch()
	{
		if (!HeyzapAds.s_Started)
		{
			Raise("fetch_failed");
			return;
		}
		m_Available = true;
		Raise("available");
	}

	// Without a ready ad the show fails; a used-up ad must be fetched again.
	public void Show(bool usedUp, params string[] events)
	{
		if (!m_Available)
		{
			Raise("failed");
			return;
		}
		m_Available = !usedUp;
		foreach (string state in events)
		{
			Raise(state);
		}
	}
}
