/*
 * Posts a captured screenshot with a status line to Twitter on Android and rewards the post with a
 * gem. PostImage ends any existing session and opens the login dialog, and a successful login
 * event calls Post, which reads the image file and sends the update. Login failures and a missing
 * image both surface through the same alert, while request results and tweet sheet completion are
 * only logged. Handlers stay attached to the static TwitterManager events only while the component
 * is enabled.
 */
using UnityEngine;

using Prime31;
using System.IO;
using System;

public class TwtManager : MonoBehaviour
{
    public GameObject m_AlertUIGO;
    public AlertUI m_AlertUI;

    private void OnEnable()
    {
        TwitterManager.loginSucceededEvent += loginSucceeded;
        TwitterManager.loginFailedEvent += loginFailed;
        TwitterManager.requestDidFinishEvent += requestDidFinishEvent;
        TwitterManager.requestDidFailEvent += requestDidFailEvent;
        TwitterManager.tweetSheetCompletedEvent += tweetSheetCompletedEvent;
    }

    private void OnDisable()
    {
        TwitterManager.loginSucceededEvent -= loginSucceeded;
        TwitterManager.loginFailedEvent -= loginFailed;
        TwitterManager.requestDidFinishEvent -= requestDidFinishEvent;
        TwitterManager.requestDidFailEvent -= requestDidFailEvent;
        TwitterManager.tweetSheetCompletedEvent -= tweetSheetCompletedEvent;
    }

    private void Start()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            TwitterAndroid.init( "YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET", "twitterplugin" );
        }
    }

    public void PostImage()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // An existing session is ended before the dialog opens, so each post waits for a fresh
            // loginSucceeded event.
            if (TwitterAndroid.isLoggedIn())
            {
                TwitterAndroid.logout();
            }

            TwitterAndroid.showLoginDialog(false);
        }
    }

    private void Post()
    {
        // The image path is the application path joined to the captured image name with a forward
        // slash.
        string _FilePath = GlobalVariables.m_ApplicationPath + "/" + GlobalVariables.m_CapturedImageName;

        if (!File.Exists(_FilePath))
        {
            // A missing file is reported through loginFailed, so the user sees the Twitter login
            // failed alert with this message.
            loginFailed("There is no image for posting");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            byte[] _FileData = File.ReadAllBytes(_FilePath);

            TwitterAndroid.postStatusUpdate("My last score from Arcane Knight!", _FileData);
        }

        // The reward check runs right after the update is sent, without waiting for
        // requestDidFinishEvent. As with the Facebook share, the shared current time must be no
        // earlier than the last post time, and then the time is recorded and the data saved.
        if (DateTime.Compare(GlobalVariables.m_CurrentTime, GlobalVariables.m_LastTwitterPostTime) >= 0)
        {
            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems++;
            GlobalVariables.m_IsTwitterRewardTaken = true;
            GlobalVariables.m_LastTwitterPostTime = DateTime.Now;

            DataManager.Save();
        }
    }

    #region TwitterManager event listeners

    private void loginSucceeded(string username)
    {
        Post();
    }

    /// <summary>
    /// Alert references are resolved from the AlertUI singleton on first use when not assigned in
    /// the scene.
    /// </summary>
    private void loginFailed( string error)
    {
        if (m_AlertUI == null)
        {
            m_AlertUI = AlertUI.Instance;
            m_AlertUIGO = m_AlertUI.gameObject;
        }

        m_AlertUI.m_AlertType = AlertTypes.TwitterLoginFailed;
        m_AlertUI.m_ErrorMessage = error;
        
        m_AlertUIGO.SetActive(true );
    }

    private void requestDidFailEvent(string error)
    {
        Debug.Log("RequestDidFailEvent : " + error);
    }

    /// <summary>
    /// Only logs the event; a non-null result is also dumped through Utils.logObject.
    /// </summary>
    private void requestDidFinishEvent(object result)
    {
        Debug.Log("RequestDidFinishEvent");

        if (result != null)
        {
            Utils.logObject(result);
        }
    }
    #endregion
    private void tweetSheetCompletedEvent(bool didSucceed)
    {
        Debug.Log("============== Tweet Sheet Completed Event : " + didSucceed);
    }
}
