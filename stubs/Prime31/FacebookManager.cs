// Stand-in for Prime31's FacebookManager (the Facebook plugin's events); only the events src/ uses.
using System;
using UnityEngine;

namespace Prime31
{
	public class FacebookManager : MonoBehaviour
	{
		public static event Action<string> shareDialogSucceededEvent;
		public static event Action<P31Error> shareDialogFailedEvent;

		internal static void OnShareDialogSucceeded(string postId)
		{
			if (shareDialogSucceededEvent != null) shareDialogSucceededEvent(postId);
		}

		internal static void OnShareDialogFailed(P31Error error)
		{
			if (shareDialogFailedEvent != null) shareDialogFailedEvent(error);
		}
	}
}
