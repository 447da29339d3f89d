using UnityEngine;

/// <summary>
/// Alert window. Callers set m_AlertType (and m_ErrorMessage for failures) and activate the
/// GameObject; OnEnable fills the text and shows the confirm button where the alert offers an
/// action (posting the score, watching the coin-doubler video).
/// </summary>
public class AlertUI : MonoBehaviour
{
	public static AlertUI Instance;

	public AlertTypes m_AlertType;
	public string m_ErrorMessage = string.Empty;

	public UILabel m_TitleLabel;
	public UILabel m_MessageLabel;
	public GameObject m_ConfirmButton;
	public GameObject m_CloseButton;

	public GameCoinDoublerAd m_CoinDoublerAd;

	/// <summary>
	/// The window must start active so Awake registers it; it then hides itself until opened.
	/// </summary>
	void Awake()
	{
		Instance = this;
		GlobalVariables.m_GameSceneAlertUI = this;
		GlobalVariables.m_GameSceneAlertUIGO = gameObject;
		gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		if (Instance == this)
			Instance = null;
	}

	void OnEnable()
	{
		if (!gameObject.activeInHierarchy)
			return;

		string title = string.Empty;
		string message = m_ErrorMessage;
		bool confirm = false;

		if (m_AlertType == AlertTypes.InAppFailed && string.IsNullOrEmpty(message))
			message = Text(LocalizationManager.LocalizationKeys.InApp_CouldNotConnectToStore);
		else if (m_AlertType == AlertTypes.ReclaimInApp)
			title = Text(LocalizationManager.LocalizationKeys.InApp_RestorePurchases);
		else if (m_AlertType == AlertTypes.TwitterLoginFailed)
			title = Text(LocalizationManager.LocalizationKeys.InGame_GameOver_TwitterLoginFailed);
		else if (m_AlertType == AlertTypes.FacebookLoginFailed)
			title = Text(LocalizationManager.LocalizationKeys.InGame_GameOver_FacebookLoginFailed);
		else if (m_AlertType == AlertTypes.PostScoreToFacebook || m_AlertType == AlertTypes.PostScoreToTwitter)
		{
			title = Text(LocalizationManager.LocalizationKeys.InGameMenu_GameOver_CurrentScoreWillBePosted_Title);
			message = (GameStatistics.KillScore + GameStatistics.DistanceScore + GameStatistics.m_KillRateScore).ToString();
			confirm = true;
		}
		else if (m_AlertType == AlertTypes.CoinDoubler)
		{
			title = Text(LocalizationManager.LocalizationKeys.InGameMenu_GameOver_CoinDoublerVideo_Title);
			message = Text(LocalizationManager.LocalizationKeys.InGameMenu_GameOver_CoinDoublerVideo_Message);
			confirm = true;
		}

		m_TitleLabel.text = title;
		m_MessageLabel.text = message;
		m_ConfirmButton.SetActive(confirm);
		m_CloseButton.SetActive(true);
	}

	private string Text(LocalizationManager.LocalizationKeys key)
	{
		return LocalizationManager.GetLocalizedText(key.ToString());
	}

	private GameCoinDoublerAd CoinDoublerAd
	{
		get
		{
			if (m_CoinDoublerAd == null)
				m_CoinDoublerAd = Object.FindObjectOfType<GameCoinDoublerAd>();
			return m_CoinDoublerAd;
		}
	}

	/// <summary>
	/// Confirm button. The coin-doubler alert stays open while the video runs; GameCoinDoublerAd
	/// hides it when the video closes.
	/// </summary>
	public void Confirm()
	{
		if (m_AlertType == AlertTypes.PostScoreToFacebook)
			Object.FindObjectOfType<FbManager>().PostImage();
		else if (m_AlertType == AlertTypes.PostScoreToTwitter)
			Object.FindObjectOfType<TwtManager>().PostImage();
		else if (m_AlertType == AlertTypes.CoinDoubler)
		{
			CoinDoublerAd.m_IsVideoStarting = true;
			m_ConfirmButton.SetActive(false);
			return;
		}
		Close();
	}

	/// <summary>
	/// Close button. Closing the coin-doubler offer refuses it, so the ad does not reopen it.
	/// </summary>
	public void Close()
	{
		if (m_AlertType == AlertTypes.CoinDoubler && CoinDoublerAd != null)
			CoinDoublerAd.m_IsRefused = true;
		m_ErrorMessage = string.Empty;
		gameObject.SetActive(false);
	}
}
