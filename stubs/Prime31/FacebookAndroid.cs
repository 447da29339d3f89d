// Stand-in for Prime31's FacebookAndroid (Facebook plugin for Android); only what src/ calls.
// No network: a share is accepted locally and answered through FacebookManager's events.
using System.Collections.Generic;

namespace Prime31
{
	public static class FacebookAndroid
	{
		private static bool s_Initialized;
		private static int s_PostCount;

		public static void init(bool printDebugLogs)
		{
			s_Initialized = true;
		}

		public static void showFacebookShareDialog(Dictionary<string, object> parameters)
		{
			if (!s_Initialized)
			{
				FacebookManager.OnShareDialogFailed(new P31Error("Facebook is not initialized"));
				return;
			}
			s_PostCount++;
			FacebookManager.OnShareDialogSucceeded("post_" + s_PostCount);
		}
	}
}
