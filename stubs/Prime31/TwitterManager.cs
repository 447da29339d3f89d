// Stand-in for Prime31's TwitterManager (the Twitter plugin's events); only the events src/ uses.
using System;
using UnityEngine;

namespace Prime31
{
	public class TwitterManager : MonoBehaviour
	{
		public static event Action<string> loginSucceededEvent;
		public static event Action<string> loginFailedEvent;
		public static event Action<object> requestDidFinishEvent;
		public static event Action<string> requestDidFailEvent;
		// Raised by the iOS tweet sheet only, which src/ never opens.
#pragma warning disable 0067
		public static event Action<bool> tweetSheetCompletedEvent;
#pragma warning restore 0067

		internal static void OnLoginSucceeded(string username)
		{
			if (loginSucceededEvent != null) loginSucceededEvent(username);
		}

		internal static void OnLoginFailed(string error)
		{
			if (loginFailedEvent != null) loginFailedEvent(error);
		}

		internal static void OnRequestDidFinish(object result)
		{
			if (requestDidFinishEvent != null) requestDidFinishEvent(result);
		}

		internal static void OnRequestDidFail(string error)
		{
			if (requestDidFailEvent != null) requestDidFailEvent(error);
		}
	}
}
