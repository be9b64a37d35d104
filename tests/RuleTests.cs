/*
 * Checks how ApplicationController sets its static aspect and language fields when added to an
 * object, and how GameplayController changes each item's state and writes it to PlayerPrefs.
 * Parallel runs are off because every test reads and writes the same static fields and saved file.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The rules of ApplicationController and GameplayController, on objects of their own.
public class RuleTests
{
	/// <summary>
	/// Ratios traced: 2048/1536 ≈ 1.33 sets only the 3:4 flag, 1920/1080 ≈ 1.78 sets neither,
	/// 1900/900 ≈ 2.11 sets only the 9:19 flag.
	/// </summary>
	[Theory]
	[InlineData(1536, 2048, true, false)]
	[InlineData(1080, 1920, false, false)]
	[InlineData(900, 1900, false, true)]
	public void AspectFlagsComeFromHeightToWidth(int width, int height, bool aspect34, bool aspect919)
	{
		Screen.width = width;
		Screen.height = height;
		// The flags are read right after AddComponent, so they must be set while the component is
		// being added.
		new GameObject("GameController").AddComponent<ApplicationController>();
		Assert.Equal(aspect34, ApplicationController.onAspect34);
		Assert.Equal(aspect919, ApplicationController.onAspect919);
	}

	[Fact]
	public void LanguageIsArabicOnlyOnAnArabicDevice()
	{
		Application.systemLanguage = SystemLanguage.Arabic;
		new GameObject("GameController").AddComponent<ApplicationController>();
		Assert.Equal(Const.Language.ARABIC, ApplicationController.language);
		Application.systemLanguage = SystemLanguage.English;
		new GameObject("GameController").AddComponent<ApplicationController>();
		Assert.Equal(Const.Language.ENGLISH, ApplicationController.language);
	}

	static GameObject NewGameController()
	{
		Engine.Clear();
		// A fresh all-zero array, so earlier tests leave no item states behind.
		ApplicationController.itemInfo = new int[Const.Item.MAX];
		GameObject game = new GameObject("GameController", typeof(GameplayController));
		game.tag = "GameController";
		return game;
	}

	[Fact]
	public void TappingAGotItemSelectsItAloneAndIsSaved()
	{
		GameObject game = NewGameController();
		game.SendMessage("GetItem", Const.Item.BLOCK_LASTKEY);
		game.SendMessage("GetItem", Const.Item.AYASHI_KUSURI);
		game.GetComponent<GameplayController>().OnItemButton(Const.Item.BLOCK_LASTKEY);
		game.GetComponent<GameplayController>().OnItemButton(Const.Item.AYASHI_KUSURI);
		game.GetComponent<GameplayController>().OnItemButton(Const.Item.LAST_KEY);
		// Selecting a second item puts the first back to GET_ITEM, and tapping an item never
		// picked up leaves it at NO_ITEM.
		Assert.Equal(new[] { Const.ItemInfo.GET_ITEM, Const.ItemInfo.SELECT_ITEM, Const.ItemInfo.NO_ITEM }, ApplicationController.itemInfo);
		// Saved as numbers: GET_ITEM is 1, SELECT_ITEM 2, NO_ITEM 0.
		Assert.Contains("ItemInfo=1,2,0", File.ReadAllLines(PlayerPrefs.filePath));
	}

	[Fact]
	public void ClearItemFrameReleasesTheSelectionAndDeleteItemRemovesTheItem()
	{
		GameObject game = NewGameController();
		ApplicationController.itemInfo[Const.Item.BLOCK_LASTKEY] = Const.ItemInfo.SELECT_ITEM;
		ApplicationController.itemInfo[Const.Item.AYASHI_KUSURI] = Const.ItemInfo.ZOOM_ITEM;
		game.SendMessage("ClearItemFrame");
		game.SendMessage("DeleteItem", Const.Item.LAST_KEY);
		// ClearItemFrame resets only the selected item, leaving ZOOM_ITEM (3) as it was, and
		// DeleteItem sets DELETE_ITEM (4).
		Assert.Equal(new[] { Const.ItemInfo.GET_ITEM, Const.ItemInfo.ZOOM_ITEM, Const.ItemInfo.DELETE_ITEM }, ApplicationController.itemInfo);
		Assert.Contains("ItemInfo=1,3,4", File.ReadAllLines(PlayerPrefs.filePath));
	}
}
