/*
 * Holds the game's shared state in static fields: the screen number, the layout flags, the
 * language and the item and event state arrays. On Awake it derives the layout flags from the
 * screen size and the language from the system language.
 */
using UnityEngine;

//=====================================================================
//
// アプリケーションコントローラ
//
//=====================================================================
public class ApplicationController : MonoBehaviour
{
	// 現在の画面番号(0:タイトル)
	public static int	nowScreenNo = 0;

	// 画面比率
	public static bool	onAspect34 = false;
	public static bool	onAspect919 = false;

	// 言語
	public static int	language = Const.Language.ENGLISH;

	// アイテム状態・イベント状態
	public static int[]	itemInfo = new int[Const.Item.MAX];
	public static int[]	eventInfo = new int[Const.EVENT_MAX];

	////////////////////////////////////////////////////////////////////
	// 初期化
	////////////////////////////////////////////////////////////////////
	void Awake()
	{
		// 縦:横が4:3以下なら3:4用、19:9以上なら9:19用のレイアウト
		onAspect34 = Screen.height * 3 <= Screen.width * 4;
		onAspect919 = Screen.height * 9 >= Screen.width * 19;

		// Every system language other than Arabic falls back to English.
		if ( Application.systemLanguage == SystemLanguage.Arabic ){
			language = Const.Language.ARABIC;
		}
		else{
			language = Const.Language.ENGLISH;
		}
	}
}
