// Stand-in for the Heyzap ads SDK's HZVideoAd; only what src/ calls. No network:
// fetch answers "available" at once; show runs "show" then "hide".
using UnityEngine;

public class HZVideoAd : MonoBehaviour
{
	public delegate void AdDisplayListener(string state, string tag);

	private static readonly HZAdState s_Ad = new HZAdState("video");

	public static void setDisplayListener(AdDisplayListener listener) { s_Ad.m_Listener = listener == null ? null : new System.Action<string, string>(listener); }
	public static void fetch() { s_Ad.Fetch(); }
	public static bool isAvailable() { return s_Ad.m_Available; }

	// The ad is used up by showing it.
	public static void show() { s_Ad.Show(true, "show", "hide"); }
}
