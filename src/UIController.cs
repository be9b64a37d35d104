/*
 * Switches between the title, play and clear screens by toggling objects assigned in the
 * inspector. It opens dialog boards by instantiating prefabs under canvasParent. Every method is
 * private and none calls another, so each one runs only when invoked by name. The boards in this
 * code do this through SendMessage with DispMenuButton, UnDispMenuButton, DispHintBoard and
 * DispAnswerBoard, so renaming one breaks those string calls without a compile error. Screen
 * changes also message objects found by tag (PanelWall, GameController) and read shared static
 * state on ApplicationController, such as the aspect flags and itemInfo.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using GoogleMobileAds.Api;

//=====================================================================
//
// UIコントローラ
//
//=====================================================================
public class UIController : MonoBehaviour
{
	// 壁
	public GameObject	m_PanelWallsObj;

	// タイトル画面
	public GameObject	m_TitleObj;
	/// <summary>
	/// Shown and hidden together with m_TitleObj on every screen change below.
	/// </summary>
	public GameObject	m_TitleUIObj;

	// ゲーム画面
	public GameObject	m_GameObj;
	/// <summary>
	/// Top background. DispGamePlay enables it except in the 3:4 layout.
	/// </summary>
	public GameObject	m_TopBGObj;
	/// <summary>
	/// Bottom background. DispGamePlay always hides it, and nothing in this class shows it again.
	/// </summary>
	public GameObject	m_BottomBGObj;

	// ゲームクリア
	public GameObject	m_ClearObj;

	// 広告表示
	public GameObject	m_AdPanelObj;

	// メニュー表示
	public GameObject	m_MenuButtonObj;

	// タイトルに戻る
	public GameObject	m_TitleButtonObj;

	// キャンパス親
	public RectTransform	canvasParent;

	// 各種ダイアログプレハブ
	public GameObject	m_MenuBoardPrefab;
	/// <summary>
	/// Each prefab field is instantiated afresh by its matching Disp method on every call. No
	/// instance is kept or reused here, so closing is left to the board itself.
	/// </summary>
	public GameObject	m_HowToPlayBoardPrefab;
	public GameObject	m_LanguageBoardPrefab;
	public GameObject	m_SoundBoardPrefab;
	public GameObject	m_ZoomItemBoardPrefab;
	public GameObject	m_ZoomMemoBoardPrefab;
	public GameObject	m_ZoomBookBoardPrefab;
	public GameObject	m_WatchAdsBoardPrefab;
	public GameObject	m_WatchAdsAnswerBoardPrefab;
	public GameObject	m_NewGameKakuninBoardPrefab;
	public GameObject	m_HintBoardPrefab;
	public GameObject	m_AnswerBoardPrefab;
	public GameObject	m_ErrorAdsBoardPrefab;

	/// <summary>
	/// These remaining prefabs are close-up boards, placed like the zoom boards: 50 units above
	/// centre, or 40 when onAspect34 is set.
	/// </summary>
	public GameObject	m_SaraNoUraBoardPrefab;
	public GameObject	m_ShikakePCBoardPrefab;
	public GameObject	m_ZoomHidariMonitorBoardPrefab;
	public GameObject	m_ZoomMigiMonitorBoardPrefab;
	public GameObject	m_ZoomHintHidariMonitorBoardPrefab;
	public GameObject	m_ZoomHintNakaMonitorBoardPrefab;
	public GameObject	m_ZoomHintMigiMonitorBoardPrefab;
	public GameObject	m_ShikakeRoboABoardPrefab;
	public GameObject	m_ShikakeRoboBBoardPrefab;

	////////////////////////////////////////////////////////////////////
	// タイトル画面表示
	////////////////////////////////////////////////////////////////////
	private void DispTitle()
	{
		// Puts the wall container back at its local origin, undoing any offset left from play,
		// before the PanelWall object is told to clear.
		m_PanelWallsObj.transform.localPosition = new Vector3(0, 0, 0);
		// FindWithTag returns null when no active object has the tag, so this line throws if the
		// PanelWall object is missing or inactive.
		GameObject.FindWithTag("PanelWall").SendMessage("ClearScreen");
		// Screen number 0 stands for the title in the shared static state.
		ApplicationController.nowScreenNo = 0;
		m_TitleObj.SetActive(true);
		m_TitleUIObj.SetActive(true);
		m_GameObj.SetActive(false);
		m_ClearObj.SetActive(false);
		// The ad panel stays visible on the title and play screens and is hidden only by
		// DispGameClear.
		m_AdPanelObj.SetActive(true);
		m_TitleButtonObj.SetActive(true);
		// Stops the music for the title screen. This needs an active object tagged GameController,
		// as do DispGamePlay and DispZoomItemBoard.
		GameObject.FindWithTag("GameController").SendMessage("StopMusic");
	}

	////////////////////////////////////////////////////////////////////
	// ゲーム表示
	////////////////////////////////////////////////////////////////////
	private void DispGamePlay()
	{
		// Hides the title button first, so it cannot be tapped once play has begun.
		m_TitleButtonObj.SetActive(false);
		m_TitleObj.SetActive(false);
		m_TitleUIObj.SetActive(false);
		m_GameObj.SetActive(true);
		m_ClearObj.SetActive(false);
		m_AdPanelObj.SetActive(true);

		// The bottom background is hidden on every entry to play, whatever the aspect.
		m_BottomBGObj.SetActive(false);
		// onAspect34 is tested first, so it wins even when onAspect919 is also set. The 9:19
		// branch and the default both enable the top background. Example: onAspect34 true hides
		// it; onAspect34 false shows it in either remaining case.
		if ( ApplicationController.onAspect34 ){
			m_TopBGObj.SetActive(false);
		}
		else if ( ApplicationController.onAspect919 ){
			m_TopBGObj.SetActive(true);
		}
		else{
			m_TopBGObj.SetActive(true);
		}
		// Sent after m_GameObj is activated, so GameStart runs with the play objects already
		// enabled.
		GameObject.FindWithTag("GameController").SendMessage("GameStart");
	}

	/// <summary>
	/// Deactivates only the play objects. The title, clear, ad panel and button states are left as
	/// they are.
	/// </summary>
	private void UnDispGamePlay()
	{
		m_GameObj.SetActive(false);
	}

	////////////////////////////////////////////////////////////////////
	// クリア画面表示
	////////////////////////////////////////////////////////////////////
	private void DispGameClear()
	{
		// The clear screen hides the ad panel. m_TitleButtonObj and the menu button keep whatever
		// state they had.
		m_TitleObj.SetActive(false);
		m_TitleUIObj.SetActive(false);
		m_GameObj.SetActive(false);
		m_ClearObj.SetActive(true);
		m_AdPanelObj.SetActive(false);
	}

	////////////////////////////////////////////////////////////////////
	// メニューボタン表示
	////////////////////////////////////////////////////////////////////
	private void DispMenuButton()
	{
		// FindGameObjectsWithTag returns only active objects, so deactivated move buttons never
		// receive UnHideButton. An empty result simply skips the loop.
		GameObject[] buttons = GameObject.FindGameObjectsWithTag("MoveButton");
		for ( int i=0; i<buttons.Length; i++ ){
			buttons[i].SendMessage("UnHideButton");
		}
		m_MenuButtonObj.SetActive(true);
	}
	/// <summary>
	/// Counterpart sent from each zoom board's Start. Each of those boards sends DispMenuButton
	/// when it closes, so the two calls must stay paired.
	/// </summary>
	private void UnDispMenuButton()
	{
		GameObject[] buttons = GameObject.FindGameObjectsWithTag("MoveButton");
		for ( int i=0; i<buttons.Length; i++ ){
			buttons[i].SendMessage("HideButton");
		}
		m_MenuButtonObj.SetActive(false);
	}
	////////////////////////////////////////////////////////////////////
	// メニューボード表示
	////////////////////////////////////////////////////////////////////
	private void DispMenuBoard()
	{
		GameObject	work = Instantiate(m_MenuBoardPrefab);
		// With worldPositionStays set to false, the prefab keeps its local layout relative to the
		// canvas instead of its world position. localPosition is then zeroed to centre the board.
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 0, 0);
	}

	////////////////////////////////////////////////////////////////////
	// ヘルプボード表示
	////////////////////////////////////////////////////////////////////
	private void DispHowToPlayBoard()
	{
		GameObject	work = Instantiate(m_HowToPlayBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 0, 0);
	}

	////////////////////////////////////////////////////////////////////
	// 国ボード表示
	////////////////////////////////////////////////////////////////////
	private void DispLanguageBoard()
	{
		GameObject	work = Instantiate(m_LanguageBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 0, 0);
	}

	////////////////////////////////////////////////////////////////////
	// サウンドボード表示
	////////////////////////////////////////////////////////////////////
	private void DispSoundBoard()
	{
		GameObject	work = Instantiate(m_SoundBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 0, 0);
	}

	////////////////////////////////////////////////////////////////////
	// 拡大道具ボード表示
	////////////////////////////////////////////////////////////////////
	private void DispZoomItemBoard(ZoomItemInfo _info)
	{
		// Marks the passed item as zoomed in the shared itemInfo array and saves at once.
		// ZoomItemBoard's close handler later turns the first ZOOM_ITEM entry back to GET_ITEM.
		ApplicationController.itemInfo[_info.itemNo] = Const.ItemInfo.ZOOM_ITEM;
		GameObject.FindWithTag("GameController").SendMessage("SaveItemInfo");

		// 前回開いたボードがある場合は削除
		GameObject	oldBoard = GameObject.FindWithTag("ZoomItemBoard");
		// FindWithTag returns a single object, so at most one earlier board is removed per call.
		// Destroy takes effect at the end of the frame, so both boards exist until then.
		if ( oldBoard != null ){
			Destroy(oldBoard);
		}
		

		GameObject	work = Instantiate(m_ZoomItemBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		// The second assignment overrides the first. Example: onAspect34 true gives y 40,
		// otherwise y 50.
		work.transform.localPosition = new Vector3(0, 50, 0);
		if ( ApplicationController.onAspect34 ){
			work.transform.localPosition = new Vector3(0, 40, 0);
		}
		// DispItem is private on the board and is reached by SendMessage. It runs before the
		// board's Start, which Unity calls on a later update, so the sprite is set before the
		// layout changes.
		work.SendMessage("DispItem", _info);
	}
	////////////////////////////////////////////////////////////////////
	// 拡大メモボード表示
	////////////////////////////////////////////////////////////////////
	private void DispZoomMemoBoard()
	{
		// Unlike DispZoomItemBoard, this method and the board methods after it do not remove an
		// earlier board first, so repeated calls stack copies on the canvas.
		GameObject	work = Instantiate(m_ZoomMemoBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 50, 0);
		if ( ApplicationController.onAspect34 ){
			work.transform.localPosition = new Vector3(0, 40, 0);
		}
	}

	////////////////////////////////////////////////////////////////////
	// 拡大本棚ボード表示
	////////////////////////////////////////////////////////////////////
	private void DispZoomBookBoard()
	{
		GameObject	work = Instantiate(m_ZoomBookBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 50, 0);
		if ( ApplicationController.onAspect34 ){
			work.transform.localPosition = new Vector3(0, 40, 0);
		}
	}

	////////////////////////////////////////////////////////////////////
	// 動画広告起動ダイアログ表示
	////////////////////////////////////////////////////////////////////
	private void DispWatchAdsBoard()
	{
		// Opens the confirmation board whose check button requests an ad, or in debug builds sends
		// DispHintBoard straight away.
		GameObject	work = Instantiate(m_WatchAdsBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 0, 0);
	}

	////////////////////////////////////////////////////////////////////
	// 答え動画広告起動ダイアログ表示
	////////////////////////////////////////////////////////////////////
	private void DispWatchAdsAnswerBoard()
	{
		// Opens the confirmation board whose check button requests the answer ad, or in debug
		// builds sends DispAnswerBoard straight away.
		GameObject	work = Instantiate(m_WatchAdsAnswerBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 0, 0);
	}

	////////////////////////////////////////////////////////////////////
	// ニューゲーム確認ダイアログ表示
	////////////////////////////////////////////////////////////////////
	private void DispNewGameKakuninBoard()
	{
		GameObject	work = Instantiate(m_NewGameKakuninBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 0, 0);
	}

	////////////////////////////////////////////////////////////////////
	// ヒントボード表示
	////////////////////////////////////////////////////////////////////
	private void DispHintBoard()
	{
		// Also reached from WatchAdsBoard in debug builds, in place of showing an ad.
		GameObject	work = Instantiate(m_HintBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 0, 0);
	}

	////////////////////////////////////////////////////////////////////
	// 答えボード表示
	////////////////////////////////////////////////////////////////////
	private void DispAnswerBoard()
	{
		GameObject	work = Instantiate(m_AnswerBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 0, 0);

		// The hint board is destroyed after the answer board is created, so only the answer stays
		// on screen. When no HintBoard-tagged object exists, nothing is destroyed.
		GameObject	hintBoard = GameObject.FindWithTag("HintBoard");
		if ( hintBoard != null ){
			Destroy(hintBoard);
		}

	}

	////////////////////////////////////////////////////////////////////
	// エラー広告ボード表示
	////////////////////////////////////////////////////////////////////
	private void DispErrorAdsBoard()
	{
		GameObject	work = Instantiate(m_ErrorAdsBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 0, 0);
	}

	////////////////////////////////////////////////////////////////////
	// 皿の裏ボード表示
	////////////////////////////////////////////////////////////////////
	private void DispSaraNoUraBoard()
	{
		GameObject	work = Instantiate(m_SaraNoUraBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 50, 0);
		if ( ApplicationController.onAspect34 ){
			work.transform.localPosition = new Vector3(0, 40, 0);
		}
	}
	////////////////////////////////////////////////////////////////////
	// 仕掛けパソコンボード表示
	////////////////////////////////////////////////////////////////////
	private void DispShikakePCBoard()
	{
		GameObject	work = Instantiate(m_ShikakePCBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 50, 0);
		if ( ApplicationController.onAspect34 ){
			work.transform.localPosition = new Vector3(0, 40, 0);
		}
	}

	////////////////////////////////////////////////////////////////////
	// 拡大私室左モニターボード表示
	////////////////////////////////////////////////////////////////////
	private void DispZoomHidariMonitorBoard()
	{
		// The left and right monitor boards and the three hint-monitor boards below differ only in
		// the prefab they spawn.
		GameObject	work = Instantiate(m_ZoomHidariMonitorBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 50, 0);
		if ( ApplicationController.onAspect34 ){
			work.transform.localPosition = new Vector3(0, 40, 0);
		}
	}

	////////////////////////////////////////////////////////////////////
	// 拡大私室右モニターボード表示
	////////////////////////////////////////////////////////////////////
	private void DispZoomMigiMonitorBoard()
	{
		GameObject	work = Instantiate(m_ZoomMigiMonitorBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 50, 0);
		if ( ApplicationController.onAspect34 ){
			work.transform.localPosition = new Vector3(0, 40, 0);
		}
	}

	////////////////////////////////////////////////////////////////////
	// 拡大私室左モニターへのヒントボード表示
	////////////////////////////////////////////////////////////////////
	private void DispZoomHintHidariMonitorBoard()
	{
		GameObject	work = Instantiate(m_ZoomHintHidariMonitorBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 50, 0);
		if ( ApplicationController.onAspect34 ){
			work.transform.localPosition = new Vector3(0, 40, 0);
		}
	}
	////////////////////////////////////////////////////////////////////
	// 拡大私室中モニターへのヒントボード表示
	////////////////////////////////////////////////////////////////////
	private void DispZoomHintNakaMonitorBoard()
	{
		GameObject	work = Instantiate(m_ZoomHintNakaMonitorBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 50, 0);
		if ( ApplicationController.onAspect34 ){
			work.transform.localPosition = new Vector3(0, 40, 0);
		}
	}

	////////////////////////////////////////////////////////////////////
	// 拡大私室右モニターへのヒントボード表示
	////////////////////////////////////////////////////////////////////
	private void DispZoomHintMigiMonitorBoard()
	{
		GameObject	work = Instantiate(m_ZoomHintMigiMonitorBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 50, 0);
		if ( ApplicationController.onAspect34 ){
			work.transform.localPosition = new Vector3(0, 40, 0);
		}
	}

	////////////////////////////////////////////////////////////////////
	// 仕掛けロボA表示
	////////////////////////////////////////////////////////////////////
	private void DispShikakeRoboABoard()
	{
		GameObject	work = Instantiate(m_ShikakeRoboABoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 50, 0);
		if ( ApplicationController.onAspect34 ){
			work.transform.localPosition = new Vector3(0, 40, 0);
		}
	}
	////////////////////////////////////////////////////////////////////
	// 仕掛けロボB表示
	////////////////////////////////////////////////////////////////////
	private void DispShikakeRoboBBoard()
	{
		GameObject	work = Instantiate(m_ShikakeRoboBBoardPrefab);
		work.transform.SetParent(canvasParent, false);
		work.transform.localPosition = new Vector3(0, 50, 0);
		if ( ApplicationController.onAspect34 ){
			work.transform.localPosition = new Vector3(0, 40, 0);
		}
	}
}
