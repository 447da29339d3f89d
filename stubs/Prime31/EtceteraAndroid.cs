// Stand-in for Prime31's EtceteraAndroid (Android utilities plugin); only askForReview, which src/ calls.
// There is no store to rate the game in here: the prompt goes to the log.
using UnityEngine;

public static class EtceteraAndroid
{
	public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool isAmazonAppStore)
	{
		Debug.Log("Review prompt (after " + launchesUntilPrompt + " launches): " + title + " - " + message);
	}
}
