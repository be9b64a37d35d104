//=====================================================================
//
// 定数
//
//=====================================================================
public class Const
{
	// アイテム番号
	public class Item
	{
		/// <summary>
		/// Item numbers index both ApplicationController.itemInfo and
		/// GameplayController.m_ItemSprites, and MAX sizes both arrays, so a new item needs MAX
		/// raised as well.
		/// </summary>
		public const int	BLOCK_LASTKEY = 0;
		public const int	AYASHI_KUSURI = 1;
		public const int	LAST_KEY = 2;
		// アイテム数
		public const int	MAX = 3;
	}

	// アイテム状態
	public class ItemInfo
	{
		/// <summary>
		/// These are the states held per item in itemInfo; OnItemButton moves an item from GET_ITEM
		/// to SELECT_ITEM and then to the close-up.
		/// </summary>
		public const int	NO_ITEM = 0;
		public const int	GET_ITEM = 1;
		public const int	SELECT_ITEM = 2;
		public const int	ZOOM_ITEM = 3;
		public const int	DELETE_ITEM = 4;
	}

	// イベント状態
	public class EventInfo
	{
		public const int	OFF = 0;
		public const int	ON = 1;
	}

	// イベント数
	public const int	EVENT_MAX = 1;

	// 言語
	public class Language
	{
		public const int	ENGLISH = 0;
		public const int	ARABIC = 1;
	}
}
