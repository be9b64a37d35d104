/*
 * Drives the game through Host as typed commands would. Each test rebuilds the scene with
 * Host.Start, sends messages with Host.Run, then checks which objects are active, where boards
 * sit, which sounds played, and what itemInfo, eventInfo and the saved preferences file hold.
 * Objects are looked up through Host.Find, so a hidden or destroyed board counts as not shown.
 * Host.Start resets the item and event arrays and the played-sound list, but it does not reset
 * nowScreenNo.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The jobs of DESIGN.md, each on a fresh scene of the start (example/), sent as its typed input is.
public class JobTests
{
	static UIController UI()
	{
		return Host.Find("UIController").GetComponent<UIController>();
	}

	/// <summary>
	/// True only when an active object has this tag or name; an inactive or destroyed board counts
	/// as hidden.
	/// </summary>
	static bool Shown(string name)
	{
		return Host.Find(name) != null;
	}

	/// <summary>
	/// Exactly two MoveButton-tagged objects must be found in both states, which holds only because
	/// hiding disables the Image rather than the object; the menu button, by contrast, is checked
	/// through its own active flag.
	/// </summary>
	static void AssertButtons(bool shown)
	{
		GameObject[] buttons = GameObject.FindGameObjectsWithTag("MoveButton");
		Assert.Equal(2, buttons.Length);
		Assert.All(buttons, button => Assert.Equal(shown, button.GetComponent<Image>().enabled));
		Assert.Equal(shown, UI().m_MenuButtonObj.activeSelf);
	}

	/// <summary>
	/// For item 0, the state goes from NO_ITEM to GET_ITEM, then to SELECT_ITEM on the first tap,
	/// and the second tap on the selected item asks for the close-up board.
	/// </summary>
	static void OpenItemCloseUp(int item)
	{
		Host.Run("GameController GetItem " + item);
		Host.Run("GameController OnItemButton " + item);
		Host.Run("GameController OnItemButton " + item);
	}

	[Fact]
	public void TitlePutsTheWallsBackAndShowsTheTitle()
	{
		Host.Start();
		Host.Run("UIController DispGamePlay");
		GameObject walls = UI().m_PanelWallsObj;
		GameObject zoomPanel = walls.transform.Find("ZoomPanel").gameObject;
		// Moves the walls off the centre, opens a zoom panel and sets the screen number to 1, so
		// DispTitle must undo all three.
		walls.transform.localPosition = new Vector3(1080, 0, 0);
		zoomPanel.SetActive(true);
		ApplicationController.nowScreenNo = 1;
		Host.Run("UIController DispTitle");
		Assert.Equal(new Vector3(0, 0, 0), walls.transform.localPosition);
		Assert.False(zoomPanel.activeSelf);
		Assert.Equal(0, ApplicationController.nowScreenNo);
		Assert.True(Shown("Title") && Shown("TitleUI") && Shown("AdPanel") && Shown("TitleButton"));
		Assert.False(Shown("Game") || Shown("Clear"));
		// The music started by DispGamePlay must be stopped again on the title.
		Assert.False(Host.Find("GameController").GetComponent<GameplayController>().m_MusicAudio.isPlaying);
	}

	/// <summary>
	/// From ApplicationController, 1080x1920 sets neither layout flag, 1536x2048 is 3:4 and hides
	/// the top background, and 900x1900 is 9:19 and keeps it.
	/// </summary>
	[Theory]
	[InlineData("1080x1920", true)]
	[InlineData("1536x2048", false)]
	[InlineData("900x1900", true)]
	public void PlayScreenShowsTheGameAndStartsTheMusic(string screen, bool topBackground)
	{
		Host.Start("--screen", screen);
		Host.Run("UIController DispGamePlay");
		Assert.True(Shown("Game"));
		Assert.False(Shown("Title") || Shown("TitleUI") || Shown("TitleButton") || Shown("BottomBG"));
		Assert.Equal(topBackground, Shown("TopBG"));
		Assert.True(Host.Find("GameController").GetComponent<GameplayController>().m_MusicAudio.isPlaying);
		Host.Run("UIController UnDispGamePlay");
		Assert.False(Shown("Game"));
	}

	[Fact]
	public void ClearScreenHidesTheAdPanel()
	{
		Host.Start();
		Host.Run("UIController DispGameClear");
		Assert.True(Shown("Clear"));
		Assert.False(Shown("AdPanel") || Shown("Title") || Shown("Game"));
	}

	[Fact]
	public void MenuButtonsHideAndShowAgain()
	{
		Host.Start();
		Host.Run("UIController DispGamePlay");
		Host.Run("UIController UnDispMenuButton");
		AssertButtons(false);
		Host.Run("UIController DispMenuButton");
		AssertButtons(true);
	}

	[Fact]
	public void DialogBoardsOpenAtTheCentreAndTheAnswerClosesTheHint()
	{
		Host.Start();
		// Each board is opened in turn, and its clone must sit directly under the canvas at the
		// origin.
		foreach ( string board in new[] { "MenuBoard", "HowToPlayBoard", "LanguageBoard", "SoundBoard", "NewGameKakuninBoard", "ErrorAdsBoard", "WatchAdsBoard", "WatchAdsAnswerBoard", "HintBoard", "AnswerBoard" } ){
			Host.Run("UIController Disp" + board);
			Transform clone = Host.Find(board + "(Clone)").transform;
			Assert.Same(UI().canvasParent, clone.parent);
			Assert.Equal(new Vector3(0, 0, 0), clone.localPosition);
		}
		// Once the answer board has opened, the earlier hint board's clone can no longer be found.
		Assert.False(Shown("HintBoard(Clone)"));
	}

	/// <summary>
	/// Boards sit 50 units above the centre normally and 40 on the 3:4 screen.
	/// </summary>
	[Theory]
	[InlineData("1080x1920", 50)]
	[InlineData("1536x2048", 40)]
	public void GimmickAndCloseUpBoardsOpenAboveTheCentre(string screen, int y)
	{
		Host.Start("--screen", screen);
		foreach ( string board in new[] { "SaraNoUraBoard", "ShikakePCBoard", "ZoomHidariMonitorBoard", "ZoomMigiMonitorBoard", "ZoomHintHidariMonitorBoard", "ZoomHintNakaMonitorBoard", "ZoomHintMigiMonitorBoard", "ShikakeRoboABoard", "ShikakeRoboBBoard", "ZoomMemoBoard", "ZoomBookBoard" } ){
			Host.Run("UIController Disp" + board);
			Assert.Equal(new Vector3(0, y, 0), Host.Find(board + "(Clone)").transform.localPosition);
		}
	}

	[Fact]
	public void SelectedItemOpensItsCloseUpAndClosingRevertsIt()
	{
		Host.Start();
		Host.Run("UIController DispGamePlay");
		OpenItemCloseUp(Const.Item.BLOCK_LASTKEY);
		GameObject board = Host.Find("ZoomItemBoard(Clone)");
		// ZOOM_ITEM is 3, so the saved line reads ItemInfo=3,0,0.
		Assert.Equal(Const.ItemInfo.ZOOM_ITEM, ApplicationController.itemInfo[Const.Item.BLOCK_LASTKEY]);
		Assert.Contains("ItemInfo=3,0,0", File.ReadAllLines(PlayerPrefs.filePath));
		// Host names the sprites Item0 to Item2, so the name shows which item the board displays.
		Assert.Equal("Item0", board.transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite.name);
		AssertButtons(false);

		// Item 1 is obtained and selected while item 0's close-up is open; closing returns both to
		// GET_ITEM, ending item 0's close-up and clearing item 1's selection.
		Host.Run("GameController GetItem 1");
		Host.Run("GameController OnItemButton 1");
		Host.Run("ZoomItemBoard(Clone) OnCloseButton");
		Assert.False(Shown("ZoomItemBoard(Clone)"));
		Assert.Equal(new[] { Const.ItemInfo.GET_ITEM, Const.ItemInfo.GET_ITEM, Const.ItemInfo.NO_ITEM }, ApplicationController.itemInfo);
		AssertButtons(true);
		Assert.Contains("SystemButtonTapSound", AudioSource.played);
	}

	[Fact]
	public void AnotherCloseUpReplacesTheEarlierBoard()
	{
		Host.Start();
		Host.Run("UIController DispGamePlay");
		OpenItemCloseUp(Const.Item.BLOCK_LASTKEY);
		OpenItemCloseUp(Const.Item.AYASHI_KUSURI);
		// Engine.objects is searched directly, not through Find, so an inactive leftover board
		// would also be counted.
		GameObject[] boards = Engine.objects.Where(obj => obj.name == "ZoomItemBoard(Clone)").ToArray();
		Assert.Single(boards);
		Assert.Equal("Item1", boards[0].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void CombiningTheBlockAndTheMedicineGivesTheLastKey()
	{
		Host.Start();
		Host.Run("UIController DispGamePlay");
		// Combining works with the block (item 0) in the close-up and the medicine (item 1)
		// selected: both become DELETE_ITEM (4) and the last key becomes GET_ITEM (1).
		Host.Run("GameController GetItem 1");
		OpenItemCloseUp(Const.Item.BLOCK_LASTKEY);
		Host.Run("GameController OnItemButton 1");
		Host.Run("ZoomItemBoard(Clone) OnCombineButton");
		Assert.Equal(new[] { Const.ItemInfo.DELETE_ITEM, Const.ItemInfo.DELETE_ITEM, Const.ItemInfo.GET_ITEM }, ApplicationController.itemInfo);
		Assert.False(Shown("ZoomItemBoard(Clone)"));
		AssertButtons(true);
	}

	[Fact]
	public void CombiningIsRefusedWithoutTheBlockInTheCloseUpAndTheMedicineSelected()
	{
		Host.Start();
		Host.Run("UIController DispGamePlay");
		Host.Run("GameController GetItem 1");
		OpenItemCloseUp(Const.Item.BLOCK_LASTKEY);
		// The medicine is only owned, not selected, so nothing changes and the states stay
		// {3,1,0}.
		Host.Run("ZoomItemBoard(Clone) OnCombineButton");
		Assert.Equal(new[] { Const.ItemInfo.ZOOM_ITEM, Const.ItemInfo.GET_ITEM, Const.ItemInfo.NO_ITEM }, ApplicationController.itemInfo);

		Host.Run("ZoomItemBoard(Clone) OnCloseButton");
		// With the roles reversed, the medicine in the close-up and the block selected, combining
		// is refused too; the states stay {2,3,0} and the board stays open.
		OpenItemCloseUp(Const.Item.AYASHI_KUSURI);
		Host.Run("GameController OnItemButton 0");
		Host.Run("ZoomItemBoard(Clone) OnCombineButton");
		Assert.Equal(new[] { Const.ItemInfo.SELECT_ITEM, Const.ItemInfo.ZOOM_ITEM, Const.ItemInfo.NO_ITEM }, ApplicationController.itemInfo);
		Assert.True(Shown("ZoomItemBoard(Clone)"));
	}

	[Fact]
	public void MemoPlaysItsSoundAndSavesItsEventOnlyOnce()
	{
		Host.Start();
		Host.Run("UIController DispGamePlay");
		// Host gives the memo board event 0, so opening it sets eventInfo[0] to ON and saves
		// EventInfo=1.
		Host.Run("UIController DispZoomMemoBoard");
		Assert.Contains("OpenMemoSound", AudioSource.played);
		AssertButtons(false);
		Assert.Equal(Const.EventInfo.ON, ApplicationController.eventInfo[0]);
		Assert.Contains("EventInfo=1", File.ReadAllLines(PlayerPrefs.filePath));
		Host.Run("ZoomMemoBoard(Clone) OnCloseButton");
		Assert.False(Shown("ZoomMemoBoard(Clone)"));
		AssertButtons(true);

		// The preferences file is removed and the memo reopened; since the file is not written
		// again, the event's save happens only the first time.
		File.Delete(PlayerPrefs.filePath);
		Host.Run("UIController DispZoomMemoBoard");
		Assert.False(File.Exists(PlayerPrefs.filePath));
	}

	[Fact]
	public void BookshelfPlaysThePageSoundAndClosingShowsTheButtons()
	{
		Host.Start();
		Host.Run("UIController DispGamePlay");
		Host.Run("UIController DispZoomBookBoard");
		Assert.Contains("BookTurnPageSound", AudioSource.played);
		AssertButtons(false);
		Host.Run("ZoomBookBoard(Clone) OnCloseButton");
		Assert.False(Shown("ZoomBookBoard(Clone)"));
		AssertButtons(true);
		Assert.Contains("SystemButtonTapSound", AudioSource.played);
	}

	[Theory]
	[InlineData("WatchAdsBoard", "HintBoard")]
	[InlineData("WatchAdsAnswerBoard", "AnswerBoard")]
	public void WatchingTheAdOpensItsBoard(string board, string reward)
	{
		Host.Start();
		Host.Run("UIController Disp" + board);
		// Online and outside development, the ad loads and rewards at once, so after one Run the
		// ad board is gone and the reward board is shown.
		Host.Run(board + "(Clone) OnCheckButton");
		Assert.False(Shown(board + "(Clone)"));
		Assert.True(Shown(reward + "(Clone)"));
		Assert.Contains("SystemButtonTapSound", AudioSource.played);
	}

	[Theory]
	[InlineData("WatchAdsBoard", "HintBoard")]
	[InlineData("WatchAdsAnswerBoard", "AnswerBoard")]
	public void AdBoardsSkipTheAdInDevelopmentFailOfflineAndCloseEmpty(string board, string reward)
	{
		// A development build opens the reward board even offline, with no error board.
		Host.Start("--development", "--offline");
		Host.Run("UIController Disp" + board);
		Host.Run(board + "(Clone) OnCheckButton");
		Assert.True(Shown(reward + "(Clone)"));
		Assert.False(Shown("ErrorAdsBoard(Clone)"));

		// Offline outside development, the ad fails to load, so only the error board remains.
		Host.Start("--offline");
		Host.Run("UIController Disp" + board);
		Host.Run(board + "(Clone) OnCheckButton");
		Assert.True(Shown("ErrorAdsBoard(Clone)"));
		Assert.False(Shown(reward + "(Clone)") || Shown(board + "(Clone)"));

		// Closing without checking opens neither the reward board nor the error board.
		Host.Start();
		Host.Run("UIController Disp" + board);
		Host.Run(board + "(Clone) OnCloseButton");
		Assert.False(Shown(board + "(Clone)") || Shown(reward + "(Clone)") || Shown("ErrorAdsBoard(Clone)"));
		Assert.Contains("SystemButtonTapSound", AudioSource.played);
	}

	[Theory]
	[InlineData("English", true)]
	[InlineData("Arabic", false)]
	public void AdBoardsShowImageTextsInArabic(string language, bool texts)
	{
		// In English, the text objects are active; in Arabic, the image texts are active instead.
		Host.Start("--language", language);
		foreach ( string board in new[] { "WatchAdsBoard", "WatchAdsAnswerBoard" } ){
			Host.Run("UIController Disp" + board);
			Transform clone = Host.Find(board + "(Clone)").transform;
			Assert.Equal(texts, clone.Find("Text").gameObject.activeSelf && clone.Find("NetText").gameObject.activeSelf);
			Assert.Equal(!texts, clone.Find("ARTextImage").gameObject.activeSelf && clone.Find("ARNetTextImage").gameObject.activeSelf);
		}
	}

	/// <summary>
	/// Host builds each close-up BG at 1000x1200. On 3:4, the BG is raised by 110 and shrunk to a
	/// height of 860, and the image is raised by 125. On 9:19, the BG keeps its height of 1200 and
	/// the close button drops to -370.
	/// </summary>
	[Theory]
	[InlineData("1536x2048", 110, 860, 125, 0)]
	[InlineData("900x1900", 0, 1200, 0, -370)]
	public void CloseUpBoardsMoveTheirPartsOnThreeByFourAndNineByNineteen(string screen, int bgY, int bgHeight, int imageY, int closeY)
	{
		Host.Start("--screen", screen);
		Host.Run("UIController DispGamePlay");
		OpenItemCloseUp(Const.Item.BLOCK_LASTKEY);
		Host.Run("UIController DispZoomMemoBoard");
		Host.Run("UIController DispZoomBookBoard");
		foreach ( string board in new[] { "ZoomItemBoard", "ZoomMemoBoard", "ZoomBookBoard" } ){
			Transform clone = Host.Find(board + "(Clone)").transform;
			Assert.Equal(new Vector3(0, bgY, 0), clone.Find("BG").localPosition);
			Assert.Equal(new Vector2(1000, bgHeight), ((RectTransform)clone.Find("BG")).sizeDelta);
			Assert.Equal(new Vector3(0, imageY, 0), clone.Find(board == "ZoomItemBoard" ? "ItemImage" : "Image").localPosition);
			Assert.Equal(new Vector3(0, closeY, 0), clone.Find("CloseButton").localPosition);
		}
	}
}
