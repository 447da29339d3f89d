// Stand-in for Prime31's TwitterAndroid (Twitter plugin for Android); only what src/ calls.
// No network: login and posting succeed locally and answer through TwitterManager's events.
using System.Collections.Generic;

namespace Prime31
{
	/// <summary>
	/// Fakes Twitter login and posting without a network: answers reach TwitterManager's events
	/// inside the call, not later as the plugin's native replies do, and the login name is always
	/// "player".
	/// </summary>
	public static class TwitterAndroid
	{
		private static bool s_Initialized;
		private static bool s_LoggedIn;
		private static int s_TweetCount;

		public static void init(string consumerKey, string consumerSecret, string callbackUrl)
		{
			s_Initialized = true;
		}

		public static bool isLoggedIn()
		{
			return s_LoggedIn;
		}

		public static void logout()
		{
			s_LoggedIn = false;
		}

		public static void showLoginDialog(bool useExternalBrowserForAuthentication)
		{
			if (!s_Initialized)
			{
				TwitterManager.OnLoginFailed("Twitter is not initialized");
				return;
			}
			s_LoggedIn = true;
			TwitterManager.OnLoginSucceeded("player");
		}

		public static void postStatusUpdate(string status, byte[] image)
		{
			if (!s_LoggedIn)
			{
				TwitterManager.OnRequestDidFail("Not logged in");
				return;
			}
			s_TweetCount++;
			Dictionary<string, object> tweet = new Dictionary<string, object>();
			tweet.Add("id_str", s_TweetCount.ToString());
			tweet.Add("text", status);
			tweet.Add("media_size", image == null ? 0 : image.Length);
			TwitterManager.OnRequestDidFinish(tweet);
		}
	}
}
