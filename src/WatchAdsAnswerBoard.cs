////////////////////////////////////////////////////////////////////////
// WatchAdsAnswerBoard.cs
////////////////////////////////////////////////////////////////////////
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using GoogleMobileAds.Api;

/// <summary>
/// Confirmation board for the answer. Check calls AdController.ShowMovieAdsForAnswer, or in debug
/// builds opens the answer board directly. Close only dismisses it, and either button destroys the
/// board once its punch tween ends.
/// </summary>
public class WatchAdsAnswerBoard : MonoBehaviour{

	public GameObject	m_CheckButtonObj;		// チェックボタン
	public GameObject	m_CloseButtonObj;		// クローズボタン
	


	/////////////////////////////////////////////////////////////////////
	// 国用テキスト
	/////////////////////////////////////////////////////////////////////
	public GameObject	m_TextObj;
	public GameObject	m_ARTextImageObj;
	public GameObject	m_NetTextObj;
	public GameObject	m_ARNetTextImageObj;
	/// <summary>
	/// Runs as soon as the board is instantiated, so the right text or image pair is visible from
	/// the first frame.
	/// </summary>
	void Awake()
	{
		if ( ApplicationController.language == Const.Language.ARABIC ){ 
			m_TextObj.SetActive(false);
			m_NetTextObj.SetActive(false);
			m_ARTextImageObj.SetActive(true);
			m_ARNetTextImageObj.SetActive(true);
		}
		else{
			m_TextObj.SetActive(true);
			m_NetTextObj.SetActive(true);
			m_ARTextImageObj.SetActive(false);
			m_ARNetTextImageObj.SetActive(false);
		}
	}


	// 多重処理
	bool	m_OnButton = false;

	//////////////////////////////////////////////////////////////////
	// チェックボタンを押したとき、動画起動処理へ
	//////////////////////////////////////////////////////////////////
	public void OnCheckButton()
	{
		// m_OnButton is never reset, and either button destroys the board, so each board accepts
		// only one press in total.
		if ( m_OnButton ){ return; }
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
		m_OnButton = true;
		// Punch of 0.5 over 0.2 s with one vibration. The action waits for OnComplete so the
		// animation plays before the board disappears.
		m_CheckButtonObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1)
			.OnComplete(() =>
			{

				if ( Debug.isDebugBuild ){
					GameObject.FindWithTag("UIController").SendMessage("DispAnswerBoard");				
				}
				else{
					GameObject.FindWithTag("AdController").GetComponent<AdController>().ShowMovieAdsForAnswer();
				}
				// Destroyed in both branches, after the answer board or ad request has been
				// started.
				Destroy(gameObject);
			});

	}
	//////////////////////////////////////////////////////////////////
	// クローズボタンを押したとき
	//////////////////////////////////////////////////////////////////
	public void OnCloseButton()
	{
		if ( m_OnButton ){ return; }
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
		m_OnButton = true;
		m_CloseButtonObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1)
			.OnComplete(() =>
			{
				Destroy(gameObject);
			});

	}

}
