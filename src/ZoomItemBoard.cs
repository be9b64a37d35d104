/*
 * Shows a close-up of one item opened through UIController.DispZoomItemBoard, which marks that
 * item ZOOM_ITEM and then sends DispItem to set the sprite. Start hides the menu buttons and lays
 * out the children for the aspect flags. The combine button turns BLOCK_LASTKEY and AYASHI_KUSURI
 * into LAST_KEY when the first is zoomed and the second selected. Closing reverts the first
 * ZOOM_ITEM entry in the shared itemInfo to GET_ITEM, saves, clears the item frame and restores
 * the menu buttons before destroying the board.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.Networking;


//=====================================================================
//
// アイテムダイアログ処理
//
//=====================================================================
public class ZoomItemBoard : MonoBehaviour {

	// 閉じるボタン
	public GameObject	m_CloseButtonObj;		
	public GameObject	m_CloseImageObj;		

	// アイテム表示
	public Image	m_ItemImage;
	public GameObject	m_ItemImageObj;

	// 多重処理
	bool	m_OnButton = false;


	//////////////////////////////////////////////////////////////////
	// 初期化
	//////////////////////////////////////////////////////////////////
	void Start()
	{
		GameObject.FindWithTag("UIController").SendMessage("UnDispMenuButton");

		// Only 9:19 moves the close button, to y -370.
		if ( ApplicationController.onAspect919 ){
			m_CloseButtonObj.transform.localPosition = new Vector3(0, -370, 0);
		}
		// 3:4 enlarges and raises BG and raises ItemImage but leaves CombineButton where the
		// prefab placed it. 9:19 resets both ItemImage and CombineButton to local origin.
		if ( ApplicationController.onAspect34 ){
			GameObject	bg = gameObject.transform.Find("BG").gameObject;
			bg.transform.localPosition = new Vector3(0, 110, 0);
			bg.GetComponent<RectTransform>().sizeDelta = new Vector2(1000, 860);
			GameObject	itemImage = gameObject.transform.Find("ItemImage").gameObject;
			itemImage.transform.localPosition = new Vector3(0, 125, 0);
		}
		else if ( ApplicationController.onAspect919 ){
			GameObject	itemImage = gameObject.transform.Find("ItemImage").gameObject;
			itemImage.transform.localPosition = new Vector3(0, 0, 0);
			GameObject	combineButton = gameObject.transform.Find("CombineButton").gameObject;
			combineButton.transform.localPosition = new Vector3(0, 0, 0);
		}
	
	}
	//////////////////////////////////////////////////////////////////
	// 取得アイテムを表示
	//////////////////////////////////////////////////////////////////
	private void DispItem(ZoomItemInfo _info)
	{
		// Looked up on each call. This throws if no active object is tagged GameController or if
		// that object lacks GameplayController.
		GameplayController	gameplay = GameObject.FindWithTag("GameController").GetComponent<GameplayController>();
		m_ItemImage.sprite = gameplay.GetItemImage(_info.itemNo);
	}

	//////////////////////////////////////////////////////////////////
	// ボタン処理(combine)
	//////////////////////////////////////////////////////////////////
	public void OnCombineButton()
	{
		// Both conditions must hold. Example: if the board is showing BLOCK_LASTKEY while
		// AYASHI_KUSURI is selected, the combine proceeds. If the board was opened for any other
		// item, the first test fails and the tap does nothing.
		if ( ApplicationController.itemInfo[Const.Item.BLOCK_LASTKEY] != Const.ItemInfo.ZOOM_ITEM 
			|| ApplicationController.itemInfo[Const.Item.AYASHI_KUSURI] != Const.ItemInfo.SELECT_ITEM ){ 
			return;
		}
		CombineProc();
	}

	/// <summary>
	/// Runs at once, without the tap sound, tween or m_OnButton guard that the close button uses.
	/// </summary>
	private void CombineProc()
	{
		// Both parts are deleted before LAST_KEY is added. As with the close button, the menu is
		// restored before the board is destroyed.
		GameObject.FindWithTag("GameController").SendMessage("DeleteItem", Const.Item.BLOCK_LASTKEY);
		GameObject.FindWithTag("GameController").SendMessage("DeleteItem", Const.Item.AYASHI_KUSURI);
		GameObject.FindWithTag("GameController").SendMessage("GetItem", Const.Item.LAST_KEY);

		GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");
		Destroy(gameObject);
	}
	//////////////////////////////////////////////////////////////////
	// ボタン処理(閉じる)
	//////////////////////////////////////////////////////////////////
	public void OnCloseButton()
	{
		if ( m_OnButton ){ return; }
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
		m_OnButton = true;
		m_CloseImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1)
			.OnComplete(() =>
			{
				// ボードを消すときにZOOM状態の場合はもとに戻す処理をいれる
				for ( int i=0; i<ApplicationController.itemInfo.Length; i++ ){
					// Only the first ZOOM_ITEM entry is reverted and saved, then the loop stops.
					// If no entry is zoomed, nothing is saved.
					if ( ApplicationController.itemInfo[i] == Const.ItemInfo.ZOOM_ITEM ){
						ApplicationController.itemInfo[i] = Const.ItemInfo.GET_ITEM;
						GameObject.FindWithTag("GameController").SendMessage("SaveItemInfo");
						break;
					}
				}
				// Sent whether or not an entry was reverted.
				GameObject.FindWithTag("GameController").SendMessage("ClearItemFrame");
				GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");
				Destroy(gameObject);
			});
	}
}
