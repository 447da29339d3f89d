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
	// The ads on screen, by kind, in the order shown: each from its "show" (a banner's "loaded") to its "hide" (a banner's destroy).
	internal static readonly System.Collections.Generic.List<string> s_OnScreen = new System.Collections.Generic.List<string>();

	public System.Action<string, string> m_Listener;
	public bool m_Available;
	private readonly string m_Kind;

	public HZAdState(string kind)
	{
		m_Kind = kind;
	}

	public void Raise(string state)
	{
		if (state == "show" || state == "loaded")
		{
			s_OnScreen.Add(m_Kind);
		}
		if (state == "hide")
		{
			s_OnScreen.Remove(m_Kind);
		}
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
	public bool Show(bool usedUp, params string[] events)
	{
		if (!m_Available)
		{
			Raise("failed");
			return false;
		}
		m_Available = !usedUp;
		foreach (string state in events)
		{
			Raise(state);
		}
		return true;
	}
}
