/*
 * Hides or shows a move button by switching its Image off and on while the object stays active, so
 * a search by tag, which finds only active objects, still finds a hidden button.
 */
using UnityEngine;
using UnityEngine.UI;

//=====================================================================
//
// 移動ボタン
//
//=====================================================================
public class MoveButton : MonoBehaviour
{
	////////////////////////////////////////////////////////////////////
	// 表示切替(オブジェクトは有効のまま、タグで再び見つかるように)
	////////////////////////////////////////////////////////////////////
	private void HideButton()
	{
		GetComponent<Image>().enabled = false;
	}
	private void UnHideButton()
	{
		GetComponent<Image>().enabled = true;
	}
}
