/*
 * Keeps the item states in ApplicationController.itemInfo and turns item-button taps into a
 * selection or a close-up. A tap on an owned item selects it after deselecting every other item. A
 * tap on the item already selected asks the UIController-tagged object to open the close-up board
 * for that item number. Every change made to itemInfo here is saved at once through SaveItemInfo.
 * The music starts on GameStart and stops on StopMusic.
 */
using UnityEngine;

//=====================================================================
//
// ゲームプレイコントローラ
//
//=====================================================================
public class GameplayController : MonoBehaviour
{
	// アイテム画像(アイテム番号順)
	public Sprite[]	m_ItemSprites;

	// BGM
	public AudioSource	m_MusicAudio;

	////////////////////////////////////////////////////////////////////
	// アイテム画像取得
	////////////////////////////////////////////////////////////////////
	public Sprite GetItemImage(int _itemNo)
	{
		// The item number is used as the index directly, so a number outside 0..Const.Item.MAX-1
		// throws IndexOutOfRangeException.
		return m_ItemSprites[_itemNo];
	}

	////////////////////////////////////////////////////////////////////
	// ゲーム開始・BGM停止
	////////////////////////////////////////////////////////////////////
	private void GameStart()
	{
		m_MusicAudio.Play();
	}
	private void StopMusic()
	{
		m_MusicAudio.Stop();
	}

	////////////////////////////////////////////////////////////////////
	// 保存
	////////////////////////////////////////////////////////////////////
	private void SaveItemInfo()
	{
		// The states are stored as comma-separated numbers; for example, {3,0,0} is saved as
		// ItemInfo=3,0,0.
		PlayerPrefs.SetString("ItemInfo", string.Join(",", ApplicationController.itemInfo));
		PlayerPrefs.Save();
	}
	private void SaveEventInfo()
	{
		PlayerPrefs.SetString("EventInfo", string.Join(",", ApplicationController.eventInfo));
		PlayerPrefs.Save();
	}

	////////////////////////////////////////////////////////////////////
	// アイテム取得・削除
	////////////////////////////////////////////////////////////////////
	private void GetItem(int _itemNo)
	{
		ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.GET_ITEM;
		SaveItemInfo();
	}
	private void DeleteItem(int _itemNo)
	{
		ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.DELETE_ITEM;
		SaveItemInfo();
	}

	////////////////////////////////////////////////////////////////////
	// アイテム枠の選択を解除
	////////////////////////////////////////////////////////////////////
	private void ClearItemFrame()
	{
		// This runs and saves even when no item is selected.
		for ( int i=0; i<ApplicationController.itemInfo.Length; i++ ){
			if ( ApplicationController.itemInfo[i] == Const.ItemInfo.SELECT_ITEM ){
				ApplicationController.itemInfo[i] = Const.ItemInfo.GET_ITEM;
			}
		}
		SaveItemInfo();
	}

	////////////////////////////////////////////////////////////////////
	// アイテムボタン処理
	////////////////////////////////////////////////////////////////////
	public void OnItemButton(int _itemNo)
	{
		// 選択中のアイテムをもう一度押すと拡大表示
		if ( ApplicationController.itemInfo[_itemNo] == Const.ItemInfo.SELECT_ITEM ){
			ZoomItemInfo	info = new ZoomItemInfo();
			info.itemNo = _itemNo;
			GameObject.FindWithTag("UIController").SendMessage("DispZoomItemBoard", info);
		}
		// 取得済みのアイテムは選択中にする(選択は一つだけ)
		else if ( ApplicationController.itemInfo[_itemNo] == Const.ItemInfo.GET_ITEM ){
			// Clearing first keeps the new choice the only selected item: with item 0 selected, a
			// tap on owned item 1 returns item 0 to GET_ITEM and then selects item 1.
			ClearItemFrame();
			ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.SELECT_ITEM;
			SaveItemInfo();
		}
	}
}
