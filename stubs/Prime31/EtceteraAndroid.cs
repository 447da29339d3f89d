// Stand-in for Prime31's EtceteraAndroid (Android utilities plugin); only askForReview, which src/ calls.
// The rating prompt has nothing to show here; the call is recorded.
public static class EtceteraAndroid
{
	// For tests only: how many times the game asked for a review. Nothing in src/ or host/ reads or sets it.
	public static int TestReviewAskCount;

	public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool isAmazonAppStore)
	{
		TestReviewAskCount++;
	}
}
