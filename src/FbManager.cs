/*
 * Shares the player's score through the Facebook share dialog on Android and rewards a successful
 * share. Handlers are attached only while the component is enabled. PostImage sums three score
 * statistics into the dialog title. The returned events either grant one gem and save, or show an
 * alert with the error message.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using Prime31;

public class FbManager : MonoBehaviour
{
    public GameObject m_AlertUIGO;
    public AlertUI m_AlertUI;

    private string _Score;

    /// <summary>
    /// Subscribing in OnEnable and unsubscribing in OnDisable stops the static events from calling
    /// into a disabled or destroyed component.
    /// </summary>
    private void OnEnable()
    {
        FacebookManager.shareDialogFailedEvent += shareDialogFailedEvent;
        FacebookManager.shareDialogSucceededEvent += shareDialogSucceededEvent;
    }

    private void OnDisable()
    {
        FacebookManager.shareDialogFailedEvent -= shareDialogFailedEvent;
        FacebookManager.shareDialogSucceededEvent -= shareDialogSucceededEvent;
    }

    private void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            FacebookAndroid.init(true);
        }
    }

    public void PostImage()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        Dictionary<string, object> parameters;

        // The shared score is the sum of the kill, distance and kill-rate scores at the moment of
        // the call.
        _Score = (GameStatistics.KillScore + GameStatistics.DistanceScore + GameStatistics.m_KillRateScore).ToString();

        Dictionary<string, object> prams = new Dictionary<string, object>();
        prams.Add("contentURL", "http://studio.example");
        prams.Add("title", "My last score on Arcane Knight is " + _Score);
        prams.Add("imageURL", "http://studio.example/_images/ArcaneKnightFB.jpg");
        prams.Add("description", string.Empty);

        parameters = prams;

        FacebookAndroid.showFacebookShareDialog(parameters);
    }

    private void shareDialogFailedEvent(P31Error error)
    {
        Debug.Log("shareDialogFailedEvent: " + error);

        // The alert references are optional. When not assigned, they are resolved once from the
        // AlertUI singleton and kept.
        if (m_AlertUI == null)
        {
            m_AlertUI = AlertUI.Instance;
            m_AlertUIGO = m_AlertUI.gameObject;
        }

        m_AlertUI.m_AlertType = AlertTypes.FacebookLoginFailed;
        m_AlertUI.m_ErrorMessage = error.message;

        m_AlertUIGO.SetActive(true);
    }

    private void shareDialogSucceededEvent(string postId)
    {
        Debug.Log("shareDialogSucceededEvent: " + postId);

        // A gem is granted only when the shared current time is not earlier than the stored last
        // post time. The stored time is then set to now and the data is saved.
        if (DateTime.Compare(GlobalVariables.m_CurrentTime, GlobalVariables.m_LastFacebookPostTime) >= 0)
        {
            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems++;
            GlobalVariables.m_IsFacebookRewardTaken = true;
            GlobalVariables.m_LastFacebookPostTime = DateTime.Now;

            DataManager.Save();
        }
    }
}
