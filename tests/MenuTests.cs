/*
 * Drives the scenes built by Scenes through the inherited Load and Run helpers. It checks objects,
 * saved preferences and the music position against fixed times: the title's logo order, the menu's
 * star text and open stages, stage choice, purchase messages, and the timed fades of the demo,
 * ending and panels. Tests that need no scene create bare objects, which the host runs like scene
 * objects.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// A stage counts as open when its icon's Button is interactable; Build starts every icon
	/// closed.
	/// </summary>
	static bool Open(int icon) { return Scenes.menu.menuicon[icon].GetComponent<Button>().interactable; }

	[Fact]
	public void TitleShowsLogoThenMusicTitleAndStartButton()
	{
		Load("title");
		// Running 2.95 s and then 0.25 s more brackets the switch from logo to title between 2.95
		// s and 3.2 s.
		Run(2.95f);
		Assert.True(Scenes.title.ZalsalorLogo.activeSelf);
		Assert.False(Scenes.title.TitleLogo.activeSelf);
		Run(0.25f);
		Assert.False(Scenes.title.ZalsalorLogo.activeSelf);
		Assert.True(Scenes.title.TitleLogo.activeSelf);
		float music = Music.MusicalTime;
		Run(2.6f);
		Assert.True(Music.MusicalTime > music);
		Assert.False(Scenes.title.TitileEfx.activeSelf);
		Assert.True(Scenes.title.ZalsalorTEXT.activeSelf);
		Assert.True(Scenes.title.StartButton.activeSelf);
		Load("touch-menu");
		// The menu's Build makes no TitleBGM, so this one is the title's object kept through the
		// load. The next check asserts that no clone of the menu's prefab was added.
		Assert.NotNull(GameObject.Find("TitleBGM"));
		Run(0.1f);
		Assert.Null(GameObject.Find("TitleBGM(Clone)"));
	}

	[Fact]
	public void StartButtonLeavesTheTitleForTheMenu()
	{
		Load("title");
		Run(6f);
		Scenes.startbutton.TitleButtonA();
		Assert.False(Scenes.startbutton.GetComponent<Button>().interactable);
		Run(1f);
		Assert.Equal("title", Application.loadedLevelName);
		Run(0.1f);
		Assert.Equal("touch-menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuShowsSavedStarsAndOpensStagesUpToTheProgress()
	{
		SaveStars(3, 2, 3);
		int[] hiscore = new int[20];
		hiscore[2] = 12000;
		PlayerPrefsX.SetIntArray("scorehi", hiscore);
		PlayerPrefs.SetInt("Delay", 4);
		Load("touch-menu");
		Run(1f);
		Assert.Equal("1\n★★☆", Scenes.menu.startext[1].text);
		Assert.Equal("2\n★★★", Scenes.menu.startext[2].text);
		Assert.Equal("3\n☆☆☆", Scenes.menu.startext[3].text);
		Assert.Equal("<color=silver>4\n☆☆☆</color>", Scenes.menu.startext[4].text);
		Assert.Equal("<color=silver>EX1\n☆☆☆</color>", Scenes.menu.startext[11].text);
		Assert.True(Open(1) && Open(2) && Open(3));
		Assert.False(Open(4) || Open(11));
		Assert.True(Scenes.menu.iconFX[3].activeSelf);
		Assert.False(Scenes.menu.iconFX[2].activeSelf);
		Assert.Equal(12000, StageSelect.Hiscore[2]);
		Assert.Equal(4, StageSelect.BgmDelay);
		// A missing key would give four 9s, so the menu must have saved Lock as four zeros.
		Assert.Equal(new int[4], PlayerPrefsX.GetIntArray("Lock", 9, 4));
		Assert.True(Scenes.menu.BuyBaseButton.activeSelf);
	}

	[Fact]
	public void MenuOfAFirstRunOpensStageOneAndOfAFullRunWithExAllStages()
	{
		Load("touch-menu");
		Run(1f);
		Assert.Equal("1\n☆☆☆", Scenes.menu.startext[1].text);
		Assert.True(Open(1));
		Assert.False(Open(2));
		Assert.True(Scenes.menu.iconFX[1].activeSelf);
		// A first run saves Stars with 1 in slot 0.
		Assert.Equal(1, PlayerPrefsX.GetIntArray("Stars", 0, 20)[0]);

		SaveStars(10, 3, 3, 3, 3, 3, 3, 3, 3, 3, 0, 2);
		// Slot 1 of Lock at 1 is what the purchase test below reads as EX bought.
		PlayerPrefsX.SetIntArray("Lock", new[] { 0, 1, 0, 0 });
		Load("touch-menu");
		Run(1f);
		Assert.Equal("EX1\n★★☆", Scenes.menu.startext[11].text);
		Assert.Equal("EX2\n☆☆☆", Scenes.menu.startext[12].text);
		Assert.True(Open(9) && Open(11) && Open(13));
		Assert.False(Scenes.menu.iconFX[11].activeSelf);
		Assert.True(Scenes.menu.iconFX[12].activeSelf);
		Assert.False(Scenes.menu.BuyBaseButton.activeSelf);
	}

	[Fact]
	public void ChoosingStageOneFirstSeeksTheTitleMusicAndLoadsTheDemo()
	{
		Load("title");
		Run(5f);
		Load("touch-menu");
		Run(1f);
		Scenes.menu.ButtonClick(1);
		Run(0.1f);
		Assert.False(GameObject.Find("TitleBGM").GetComponent<AudioSource>().loop);
		Assert.Equal("003", Music.CurrentSection.Name);
		Assert.True(Scenes.menu.Fadeout_obj.activeSelf);
		Run(2.1f);
		Assert.Equal("touch-demo01", Application.loadedLevelName);
		Assert.Null(GameObject.Find("TitleBGM"));
	}

	/// <summary>
	/// Scene names pad the stage number to three digits, as in touch-bgm012 for stage 12.
	/// </summary>
	[Theory]
	[InlineData(1, 1, "touch-bgm001")]
	[InlineData(5, 0, "touch-bgm005")]
	[InlineData(12, 0, "touch-bgm012")]
	public void StageNumberChoosesTheScene(int stage, int stars, string level)
	{
		SaveStars(9, stars);
		Load("touch-menu");
		Run(1f);
		Scenes.menu.ButtonClick(stage);
		Run(2.2f);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(stage, StageSelect.stagenambers);
	}

	[Fact]
	public void ExStaysLockedUntilTheStoreSaysItIsBought()
	{
		Load("touch-menu");
		Run(1f);
		Scenes.menu.BuyMissButton();
		Run(1f);
		Assert.Equal("Buy Error!!", Scenes.menu.BuyMissText.text);
		Assert.False(Open(11));
		Assert.Equal(0, PlayerPrefsX.GetIntArray("Lock", 0, 4)[1]);

		Scenes.menu.RecMess();
		Assert.Equal("Buy Comp!!", Scenes.menu.BuyMissText.text);
		Assert.Equal(1, PlayerPrefsX.GetIntArray("Lock", 0, 4)[1]);
		Assert.False(Scenes.menu.BuyBaseButton.activeSelf);
		Run(1f);
		Assert.Equal("EX1\n☆☆☆", Scenes.menu.startext[11].text);
		Assert.True(Open(11) && Open(13));
		// A second RecMess after the purchase only shows a message.
		Scenes.menu.RecMess();
		Assert.Equal("Receive message!!", Scenes.menu.BuyMissText.text);
	}

	[Fact]
	public void DemoPlaysItsMusicThenFadesIntoStageOne()
	{
		Load("touch-demo01");
		Run(1f);
		float music = Music.MusicalTime;
		Run(1f);
		// 120 beats a minute at 4 units a beat is 8 units a second, compared to one decimal place.
		Assert.Equal(8f, Music.MusicalTime - music, 1);
		Run(7.4f);
		Assert.False(Scenes.demo.fedepl.activeSelf);
		Run(0.2f);
		Assert.True(Scenes.demo.fedepl.activeSelf);
		Run(2f);
		Assert.Equal("touch-bgm001", Application.loadedLevelName);
	}

	[Fact]
	public void TextAppearsLetterByLetterAndInJapanese()
	{
		GameObject o = new GameObject("Text");
		o.AddComponent<Text>().text = "ABC";
		o.AddComponent<TextAnimation>();
		// The first frame leaves the text empty; after three frames one letter shows, and after
		// five the whole word.
		Run(1f / 60);
		Assert.Equal("", o.GetComponent<Text>().text);
		Run(2f / 60);
		Assert.Equal("A", o.GetComponent<Text>().text);
		Run(2f / 60);
		Assert.Equal("ABC", o.GetComponent<Text>().text);
		o.SetActive(false);
		// Reactivating runs OnEnable at once through Host.Wake, so the text is cleared without a
		// frame.
		o.SetActive(true);
		Assert.Equal("", o.GetComponent<Text>().text);

		Application.systemLanguage = SystemLanguage.Japanese;
		GameObject jp = new GameObject("Japanese");
		jp.AddComponent<Text>().text = "Start";
		TextLocalizer localizer = jp.AddComponent<TextLocalizer>();
		localizer.jpText = "スタート";
		localizer.jpFontSize = 20;
		Run(1f / 60);
		Assert.Equal("スタート", jp.GetComponent<Text>().text);
		Assert.Equal(20, jp.GetComponent<Text>().fontSize);
	}

	[Fact]
	public void EndingFadesAfterItsMusicAndThePanelsLeaveForTheirScenes()
	{
		// No scene is loaded, so the test builds a MasterBGM object itself.
		GameObject bgm = new GameObject("MasterBGM");
		bgm.AddComponent<Music>().Sections = new[] { new Music.Section("001", 0, 120, 4, 16) };
		Ending ending = new GameObject("Ending").AddComponent<Ending>();
		ending.fedepl = new GameObject("Fadeout");
		ending.fedepl.SetActive(false);
		GameObject fadein = new GameObject("FadeIn");
		fadein.AddComponent<FadeInPanel>();
		Run(1.9f);
		Assert.NotNull(GameObject.Find("FadeIn"));
		Run(0.2f);
		Assert.Null(GameObject.Find("FadeIn"));
		// 1.9 + 0.2 + 50.4 = 52.5 s must pass before the fade, which shows by 52.6 s.
		Run(50.4f);
		Assert.False(ending.fedepl.activeSelf);
		Run(0.1f);
		Assert.True(ending.fedepl.activeSelf);

		Load("title");
		Run(5f);
		new GameObject("EndPanel").AddComponent<EndPanelMenu>();
		Run(0.1f);
		// The end panel stops the title music looping and seeks section 003, as choosing stage 1
		// does, but leads to touch-howtoplay.
		Assert.False(GameObject.Find("TitleBGM").GetComponent<AudioSource>().loop);
		Assert.Equal("003", Music.CurrentSection.Name);
		Run(2.1f);
		Assert.Equal("touch-howtoplay", Application.loadedLevelName);
		Assert.Null(GameObject.Find("TitleBGM"));
	}

	[Theory]
	[InlineData(typeof(GotoEnd), 3f, "touch-ending")]
	[InlineData(typeof(EndButton), 3f, "touch-menu")]
	[InlineData(typeof(EndPanelGotoMenu), 2.06f, "touch-menu")]
	public void FadeObjectsLoadTheirSceneOnTime(Type script, float seconds, string level)
	{
		new GameObject("Fade").AddComponent(script);
		// Runs 0.05 s short of the time and then 0.1 s more, so the load must land within 0.05 s
		// either side.
		Run(seconds - 0.05f);
		Assert.Equal("", Application.loadedLevelName);
		Run(0.1f);
		Assert.Equal(level, Application.loadedLevelName);
	}
}
