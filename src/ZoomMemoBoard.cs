/*
 * Runs a memo close-up board. Start hides the menu buttons, plays the memo-opening sound,
 * optionally switches one event flag on and adjusts the child layout for the 3:4 and 9:19 aspect
 * flags. m_OnEvent and m_EventNo are public, so each board instance can carry its own event. When
 * the event is enabled, the eventInfo entry at m_EventNo moves from OFF to ON and is saved once,
 * so reopening the memo changes nothing further. Closing uses the same guarded tween as the other
 * zoom boards and sends DispMenuButton before the board is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.Networking;


//=====================================================================
//
// メモ用紙ダイアログ処理
//
//=====================================================================
public class ZoomMemoBoard : MonoBehaviour {

	/////////////////////////////////////////////////////////////////////
	// 公開フィールド
	/////////////////////////////////////////////////////////////////////
	// メモの持つイベントをオンにする場合はオンに
	public bool m_OnEvent;

	// イベントオンにする場合のイベント番号
	public int m_EventNo;

	// 閉じるボタン
	public GameObject	m_CloseButtonObj;		
	public GameObject	m_CloseImageObj;		



	/////////////////////////////////////////////////////////////////////
	// 内部フィールド
	/////////////////////////////////////////////////////////////////////
	// 多重処理
	bool	m_OnButton = false;


	//////////////////////////////////////////////////////////////////
	// 初期化
	//////////////////////////////////////////////////////////////////
	void Start()
	{
		GameObject.FindWithTag("UIController").SendMessage("UnDispMenuButton");
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayOpenMemoSound");

		if ( m_OnEvent ){
			// m_EventNo must be a valid index into eventInfo or the access throws. An entry that
			// is already ON, or in any state other than OFF, is left alone and nothing is saved.
			if ( ApplicationController.eventInfo[m_EventNo] == Const.EventInfo.OFF ){
				ApplicationController.eventInfo[m_EventNo] = Const.EventInfo.ON;
				GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
			}
		}

		// Only 9:19 moves the close button, to y -370. 3:4 instead enlarges and raises BG and
		// raises Image, and 9:19 also recentres Image.
		if ( ApplicationController.onAspect919 ){
			m_CloseButtonObj.transform.localPosition = new Vector3(0, -370, 0);
		}
		if ( ApplicationController.onAspect34 ){
			// Relies on direct children named BG and Image. A missing child makes .gameObject
			// throw.
			GameObject	bg = gameObject.transform.Find("BG").gameObject;
			bg.transform.localPosition = new Vector3(0, 110, 0);
			bg.GetComponent<RectTransform>().sizeDelta = new Vector2(1000, 860);
			GameObject	image = gameObject.transform.Find("Image").gameObject;
			image.transform.localPosition = new Vector3(0, 125, 0);
		}
		else if ( ApplicationController.onAspect919 ){
			GameObject	image = gameObject.transform.Find("Image").gameObject;
			image.transform.localPosition = new Vector3(0, 0, 0);
		}
	
	}

	//////////////////////////////////////////////////////////////////
	// ボタン処理
	//////////////////////////////////////////////////////////////////
	public void OnCloseButton()
	{
		// The first tap locks out later ones. The flag stays set because the board is destroyed
		// when the tween ends.
		if ( m_OnButton ){ return; }
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
		m_OnButton = true;
		m_CloseImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1)
			.OnComplete(() =>
			{
				// Restores the buttons hidden in Start before the board is removed.
				GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");
				Destroy(gameObject);
			});
	}
}
