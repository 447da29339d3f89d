// Stand-in for the Heyzap ads SDK's HZBannerAd; only what src/ calls. No network:
// show answers "loaded" once per banner (on screen from then); destroy removes it.
using UnityEngine;

public class HZBannerAd : MonoBehaviour
{
	public delegate void AdDisplayListener(string state, string tag);

	public const string POSITION_TOP = "top";
	public const string POSITION_BOTTOM = "bottom";

	private static readonly HZAdState s_Ad = new HZAdState("banner");
	private static string s_ShownPosition;

	public static void setDisplayListener(AdDisplayListener listener) { s_Ad.m_Listener = listener == null ? null : new System.Action<string, string>(listener); }

	// A banner already on screen stays where it is, as in the SDK.
	public static void show(string position)
	{
		if (!HeyzapAds.s_Started)
		{
			s_Ad.Raise("error");
			return;
		}
		if (s_ShownPosition != null)
		{
			return;
		}
		s_ShownPosition = position;
		s_Ad.Raise("loaded");
	}

	public static void destroy()
	{
		s_ShownPosition = null;
		HZAdState.s_OnScreen.Remove("banner");
	}
}
