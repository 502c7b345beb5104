// The engine's part: builds the objects of each scene the game loads, with the fields the scene sets.
// Art and sound are blank.
using SocialConnector;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The static fields hold the components of the scene built last. Build sets only those of the
/// level it is given, so the fields of other scenes keep pointing at objects the host dropped on
/// the load.
/// </summary>
public static class Scenes
{
	// 譜面: 16ユニットで1小節、40で2レーン同時
	public const string Notes01 = "0000000000000000100000000000000000000000100000000";
	/// <summary>
	/// Notes01 has notes at units 16 and 40, this chart at 24 and 40, and Notes03 at 32 and 48. All
	/// three are 49 units long.
	/// </summary>
	public const string Notes02 = "0000000000000000000000001000000000000000100000000";
	public const string Notes03 = "0000000000000000000000000000000010000000000000001";

	public static TitleMAIN title;
	public static TitleButton01 startbutton;
	public static StageSelect menu;
	public static Demo01 demo;
	public static gamemain stage;
	public static buttonpush01 lane1;
	public static buttonpush02 lane2;
	public static buttonpush03 lane3;
	public static result_screen result;
	public static UnityAdsExample ads;
	public static ExitPanel exitpanel;

	/// <summary>
	/// Called once per load, after the host has removed the previous scene's objects. Objects
	/// created inactive are not awoken or started until something activates them.
	/// </summary>
	public static void Build(string level)
	{
		switch (level)
		{
			case "title":
				TitleMusic(new GameObject("TitleBGM"));
				title = Add<TitleMAIN>("TitleMAIN");
				title.gameObject.AddComponent<AudioSource>();
				title.ZalsalorLogo = Obj("ZalsalorLogo");
				title.TitleLogo = Obj("TitleLogo", false);
				title.TitileEfx = Obj("TitileEfx");
				title.ZalsalorTEXT = Obj("ZalsalorTEXT", false);
				startbutton = Add<TitleButton01>("StartButton", false);
				startbutton.gameObject.AddComponent<Button>();
				startbutton.gameObject.AddComponent<AudioSource>();
				title.StartButton = startbutton.gameObject;
				break;
			case "touch-menu":
				menu = Add<StageSelect>("StageSelect");
				menu.gameObject.AddComponent<AudioSource>();
				menu.Fadeout_obj = Obj("Fadeout", false);
				menu.BuyButton = Obj("BuyButton");
				menu.BuyBaseButton = Obj("BuyBaseButton");
				menu.BuyMissText = Txt("BuyMissText");
				// All three arrays have 14 slots, and the loop fills each of them, index 0
				// included.
				menu.menuicon = new GameObject[14];
				menu.startext = new Text[14];
				menu.iconFX = new GameObject[14];
				for (int i = 0; i < 14; i++)
				{
					menu.menuicon[i] = Obj("menuicon" + i);
					// Every icon starts non-interactable, so only the menu script opens stages.
					menu.menuicon[i].AddComponent<Button>().interactable = false;
					menu.startext[i] = Txt("startext" + i);
					menu.iconFX[i] = Obj("iconFX" + i, false);
				}
				// bgmsub is built as a prefab, which stays outside the scene and never runs
				// itself, with the same three sections as the title's music.
				menu.bgmsub = TitleMusic(Host.Prefab("TitleBGM"));
				break;
			case "touch-demo01":
				MasterMusic();
				demo = Add<Demo01>("Demo01");
				demo.fedepl = Obj("Fadeout", false);
				break;
			case "touch-bgm001":
				MasterMusic();
				// One fade object is shared by the result screen and the pause panel.
				GameObject fade = Obj("Fadeout", false);
				stage = Add<gamemain>("gamemain");
				stage.notes01 = Notes01;
				stage.notes02 = Notes02;
				stage.notes03 = Notes03;
				stage.fxprefab = Host.Prefab("HitFX");
				stage.fxprefab.AddComponent<Image>();
				// The fadetime set on the prefab is carried into each clone, since Instantiate
				// copies components field by field.
				stage.fxprefab.AddComponent<hit_image_anime01>().fadetime = 0.5f;
				stage.waveprefab = Host.Prefab("wave");
				// gamemain clones this a bar before each note and parents the clone to that lane's
				// button.
				stage.waveprefab.AddComponent<wave>();
				stage.petnekoashiato = Obj("PetNekoAshiato", false);
				lane1 = Add<buttonpush01>("Button01");
				lane1.HitStateText01 = Txt("HitState01");
				lane1.anim = lane1.HitStateText01.gameObject.AddComponent<Animation>();
				lane1.playeranim = Add<Animation>("Player01");
				stage.but01 = lane1.gameObject;
				lane2 = Add<buttonpush02>("Button02");
				lane2.HitStateText01 = Txt("HitState02");
				lane2.anim = lane2.HitStateText01.gameObject.AddComponent<Animation>();
				lane2.playeranim = Add<Animation>("Player02");
				stage.but02 = lane2.gameObject;
				lane3 = Add<buttonpush03>("Button03");
				lane3.HitStateText01 = Txt("HitState03");
				lane3.anim = lane3.HitStateText01.gameObject.AddComponent<Animation>();
				lane3.playeranim = Add<Animation>("Player03");
				stage.but03 = lane3.gameObject;

				// Starts inactive; gamemain activates it through ResultObj a bar after the last
				// unit.
				result = Add<result_screen>("Result", false);
				result.gameObject.AddComponent<Text>();
				result.gameObject.AddComponent<AudioSource>();
				result.result_nunber = Txt("result_nunber");
				result.result_nunber2 = Txt("result_nunber2");
				result.resultanim = Add<Animation>("ResultAnimation");
				result.Fadeout_obj = fade;
				result.StageClearText = Obj("StageClearText", false);
				result.StageClearEfx = Obj("StageClearEfx", false);
				result.ResultStarText = Txt("ResultStarText");
				result.ResultStar_obj = Obj("ResultStar", false);
				ads = Add<UnityAdsExample>("AdsButton", false);
				ads.gameObject.AddComponent<AudioSource>();
				ads.UnLockText = Obj("UnLockText", false);
				result.AdsButton = ads.gameObject;
				result.RetryButton = Obj("RetryButton", false);
				result.GotoMenuButton = Obj("GotoMenuButton", false);
				result.AdsBass = Obj("AdsBass", false);
				result.ShareButton = Obj("ShareButton", false);
				result.PauseButton = Obj("PauseButton");
				stage.ResultObj = result.gameObject;

				exitpanel = Add<ExitPanel>("PausePanel", false);
				exitpanel.gameObject.AddComponent<AudioSource>();
				exitpanel.Fadeout_obj = fade;
				// The pause panel is its own PausePanel and also gamemain's, whose Update pauses
				// the music while the panel is active.
				exitpanel.PausePanel = exitpanel.gameObject;
				stage.PausePanel = exitpanel.gameObject;
				break;
		}
	}

	static GameObject TitleMusic(GameObject bgm)
	{
		bgm.AddComponent<TitleBGM>();
		bgm.AddComponent<AudioSource>().loop = true;
		// At tempo 120 and 4 units per beat, one second is 8 units. The sections starting at units
		// 64 and 128 therefore begin 8 s and 16 s in.
		bgm.AddComponent<Music>().Sections = new[] {
			new Music.Section("001", 0, 120, 4, 16),
			new Music.Section("002", 64, 120, 4, 16),
			new Music.Section("003", 128, 120, 4, 16) };
		return bgm;
	}

	static void MasterMusic()
	{
		// Created active because Music.Play finds the object by name and GameObject.Find skips
		// inactive objects.
		GameObject bgm = Obj("MasterBGM");
		bgm.AddComponent<AudioSource>();
		bgm.AddComponent<Music>().Sections = new[] { new Music.Section("001", 0, 120, 4, 16) };
	}

	static GameObject Obj(string name, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// The component is added after SetActive, so its Awake and OnEnable wait for the host's next
	/// frame.
	/// </summary>
	static T Add<T>(string name, bool active = true) where T : Component, new()
	{
		return Obj(name, active).AddComponent<T>();
	}

	static Text Txt(string name)
	{
		return Add<Text>(name);
	}
}
