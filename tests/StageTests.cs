using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : SceneTest
{
	static void Stage(int number = 1, int progress = 1, int hiscore = 0)
	{
		// The statics are set before the load so the stage scene reads them; stagestars[0] holds
		// the progress and Hiscore is indexed by stage number.
		StageSelect.stagenambers = number;
		StageSelect.stagestars = new int[20];
		StageSelect.stagestars[0] = progress;
		StageSelect.Hiscore = new int[20];
		StageSelect.Hiscore[number] = hiscore;
		Load("touch-bgm001");
		// With the frame Load already runs, the stage has run two frames before the test starts.
		Run(1f / 60);
	}

	/// <summary>
	/// Lanes are numbered 0 to 2 and map in order to the three hit flags, the judgment texts of
	/// lanes 1 to 3 and their tap handlers.
	/// </summary>
	static float Flag(int lane) { return new[] { gamemain.hitflag1, gamemain.hitflag2, gamemain.hitflag3 }[lane]; }

	static Text Judgment(int lane) { return new[] { Scenes.lane1.HitStateText01, Scenes.lane2.HitStateText01, Scenes.lane3.HitStateText01 }[lane]; }

	static void Tap(int lane) { new Action[] { Scenes.lane1.ButtonPushA, Scenes.lane2.ButtonPushA, Scenes.lane3.ButtonPushA }[lane](); }

	static void Arrive(int lane)
	{
		// Runs at least one frame even if the flag already reads 15, so the call can wait for a
		// lane's next note.
		do Run(1f / 60); while (Flag(lane) != 15f);
	}

	/// <summary>Taps the first notes that arrive, each the given frames late, until the stage ends.</summary>
	static void Play(int delay = 0, int taps = 99)
	{
		// A value of -1 means no tap is set for that lane, because frame counts start at 0.
		int[] due = { -1, -1, -1 };
		// Loops until the game clears inputplayer, the point the tests treat as the stage ending.
		for (int frame = 0; gamemain.inputplayer; frame++)
		{
			Run(1f / 60);
			for (int lane = 0; lane < 3; lane++)
			{
				// taps is only spent on frames where the flag reads 15; with taps 0 the test fails
				// at 0 > 0 and no tap is ever set.
				if (Flag(lane) == 15f && taps-- > 0)
					due[lane] = frame + delay;
				if (due[lane] == frame)
					Tap(lane);
			}
		}
	}

	[Fact]
	public void NotesArriveAndATapIsJudgedScoredAndShown()
	{
		Stage();
		Arrive(0);
		Assert.Equal(1, gamemain.notenumbers);
		Tap(0);
		Assert.Equal("ＪＵＳＴ！！", Judgment(0).text);
		Assert.Equal("HitState02Animation", Scenes.lane1.anim.lastPlayed);
		Assert.Equal(1000, gamemain.score);
		Assert.Equal(1, gamemain.comboflag);
		Assert.Same(Scenes.lane1.transform, GameObject.Find("HitFX(Clone)").transform.parent);
		Play();
		Assert.True(Scenes.result.gameObject.activeSelf);
		// Six JUST taps in a row show the stage holds six notes.
		Assert.Equal(6, gamemain.maxjust);
		Assert.Equal(6, gamemain.maxcombo);
	}

	[Theory]
	[InlineData(0, "ＪＵＳＴ！！", 1000)]
	[InlineData(5, "ＧＯＯＤ！", 500)]
	[InlineData(12, "ＰＯＯＲ！", 100)]
	[InlineData(20, "ＭＩＳＳ！！", 0)]
	public void LaterTapsJudgeLower(int frames, string judgment, int score)
	{
		Stage();
		Arrive(0);
		// The late frames are counted from the frame the note arrived, so 5 frames late gives GOOD
		// and 500 points.
		Run(frames / 60f);
		Tap(0);
		Assert.Equal(judgment, Judgment(0).text);
		Assert.Equal(score, gamemain.score);
	}

	[Fact]
	public void ATapWithNoNoteOrASecondTapMissesAddsTheComboBonusAndResetsIt()
	{
		Stage();
		Arrive(0);
		Tap(0);
		// The second tap finds no note, so it misses and the score stays at 1000.
		Tap(0);
		Assert.Equal("ＭＩＳＳ！！", Judgment(0).text);
		Assert.Equal(1000, gamemain.score);
		Arrive(1);
		Tap(1);
		Arrive(2);
		Tap(2);
		Assert.Equal(2, gamemain.comboflag);
		Tap(0);
		Assert.Equal("ＭＩＳＳ！！", Judgment(0).text);
		// Three JUST taps give 3000, so this miss added 2000 with a combo of 2 and then reset the
		// combo.
		Assert.Equal(5000, gamemain.score);
		Assert.Equal(0, gamemain.comboflag);
		Assert.Equal(2, gamemain.missnotenumbers);
	}

	[Fact]
	public void TwoOpenLanesCountAsDoubleHitsAndUntappedNotesStillCount()
	{
		Stage();
		// Waits for a frame where lanes 0 and 1 both read 15 at once.
		do Run(1f / 60); while (Flag(0) != 15f || Flag(1) != 15f);
		Tap(0);
		Tap(1);
		Assert.Equal(2, gamemain.wavehit1);
		// No taps, so the remaining notes pass untapped.
		Play(taps: 0);
		Assert.Equal(2, gamemain.notenumbers3);
		Assert.Equal(2, gamemain.playernotenumbers);
	}

	[Fact]
	public void RingsAndEffectsFollowTheMusic()
	{
		Stage();
		GameObject combo = new GameObject("ComboText");
		combo.AddComponent<Outline>();
		combo.AddComponent<ComboTxtFX>().FxMode = 1;
		GameObject back = new GameObject("Back");
		back.AddComponent<BG_scroll>();
		GameObject star = new GameObject("Star");
		star.AddComponent<Animation>();
		star.AddComponent<haikei_star01>();
		// The star starts just above -40 and is asserted above 39 after five frames.
		star.transform.position = new Vector3(0f, -39.99f, 0f);
		GameObject ring2 = new GameObject("Ring2");
		ring2.AddComponent<wave2>();
		GameObject ring = GameObject.Find("wave(Clone)");
		Assert.Same(Scenes.lane1.transform, ring.transform.parent);
		Run(5f / 60);
		Assert.Equal(0.95f, combo.GetComponent<Outline>().effectColor.a, 3);
		Assert.True(star.transform.position.y > 39f);
		float size = ring.transform.localScale.x;
		Run(0.5f);
		Assert.True(star.GetComponent<Animation>().isPlaying);
		Assert.True(ring.transform.localScale.x > size);
		Assert.True(ring2.transform.localScale.x > 0f && ring2.transform.localScale.x <= 1.89f);
		// Thirty-five frames have run since the scroll was added, so -2 × 35 / 60 is about -1.167,
		// a rate of 2 units every 60 frames.
		Assert.Equal(-2f * 35 / 60, back.transform.position.y, 3);
		Arrive(0);
		Tap(0);
		GameObject fx = GameObject.Find("HitFX(Clone)");
		Run(0.3f);
		Assert.True(fx.GetComponent<Image>().color.a < 0.5f);
		Run(0.35f);
		// The hit effect is more than half faded after 0.3 seconds and gone after 0.65.
		Assert.Null(GameObject.Find("HitFX(Clone)"));
		Assert.NotSame(ring, GameObject.Find("wave(Clone)"));
	}

	[Fact]
	public void DebugViewsShowTheOpenLanes()
	{
		Stage();
		GameObject view = new GameObject("Debug");
		view.AddComponent<AudioSource>();
		view.AddComponent<DebugSC>().debugtext = view.AddComponent<Text>();
		GameObject[] sprites = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			sprites[i] = new GameObject("HitDebug" + i);
			sprites[i].AddComponent<SpriteRenderer>();
			// debugnam picks the lane each sprite shows, here lanes 1 and 2.
			sprites[i].AddComponent<hit_debug_s>().debugnam = i + 1;
		}
		Arrive(0);
		Assert.Equal("HIT1 0 D1 1 D2 0 D3 0", view.GetComponent<Text>().text);
		Assert.Equal(1f, sprites[0].GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(0f, sprites[1].GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void PausePanelHoldsNotesRingsAndMusicUntilResume()
	{
		Stage();
		Run(0.5f);
		GameObject ring = GameObject.Find("wave(Clone)");
		Scenes.exitpanel.gameObject.SetActive(true);
		Run(1f / 60);
		float music = Music.MusicalTime;
		float size = ring.transform.localScale.x;
		Run(2f);
		Assert.True(gamemain.PauseFlag);
		// Musical time, ring size and note count are all unchanged through two seconds of pause.
		Assert.Equal(music, Music.MusicalTime);
		Assert.Equal(size, ring.transform.localScale.x);
		Assert.Equal(0, gamemain.notenumbers);
		Scenes.exitpanel.ButtonClick(1);
		while (gamemain.PauseFlag)
			Run(1f / 60);
		Assert.False(Scenes.exitpanel.gameObject.activeSelf);
		Assert.Equal(music, Music.MusicalTime);
		Run(1f);
		// Musical time does not move in the frames while the pause ends, then advances by about 8
		// in one second, checked to one decimal place.
		Assert.Equal(music + 8f, Music.MusicalTime, 1);
		Arrive(0);
		Assert.Equal(1, gamemain.notenumbers);
	}

	[Fact]
	public void QuitInThePausePanelFadesOutAndAsksToQuit()
	{
		Stage();
		Scenes.exitpanel.gameObject.SetActive(true);
		Scenes.exitpanel.ButtonClick(0);
		Run(0.1f);
		Assert.True(Scenes.exitpanel.Fadeout_obj.activeSelf);
		// The quit waits for the fade, so it is requested only after more than 0.1 seconds.
		Assert.False(Application.quitRequested);
		Run(2f);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ClearShowsTheResultSavesProgressAndReturnsToTheMenu()
	{
		Stage();
		Play();
		Run(8f);
		Assert.Equal("\n\n6\n0\n0\n\n6\n\n6000", Scenes.result.result_nunber2.text);
		Assert.EndsWith("100%", Scenes.result.result_nunber.text);
		Assert.Equal("★ ★ ★", Scenes.result.ResultStarText.text);
		Assert.True(Scenes.result.StageClearText.activeSelf && Scenes.result.GotoMenuButton.activeSelf);
		// Progress rises from 1 to 2 and stage 1 saves three stars.
		Assert.Equal(new[] { 2, 3 }, PlayerPrefsX.GetIntArray("Stars", 0, 20)[..2]);
		Run(12.5f);
		Assert.Equal("touch-menu", Application.loadedLevelName);
		Run(0.1f);
		Assert.Equal(12000, StageSelect.Hiscore[1]);
	}

	[Theory]
	[InlineData(5, 99, "★ ★ ☆")]
	[InlineData(0, 5, "★ ☆ ☆")]
	public void StarsFollowTheRate(int delay, int taps, string stars)
	{
		Stage();
		Play(delay, taps);
		Run(8f);
		Assert.Equal(stars, Scenes.result.ResultStarText.text);
	}

	[Theory]
	[InlineData(0, 12000)]
	[InlineData(50000, 50000)]
	public void ClearSavesAHigherScore(int saved, int hiscore)
	{
		Stage(1, 1, saved);
		Play();
		Run(8f);
		Assert.Equal(hiscore, PlayerPrefsX.GetIntArray("scorehi", 0, 20)[1]);
	}

	[Fact]
	public void FirstClearOfStageNineGoesToTheEnding()
	{
		// Progress 9 on stage 9 is the first clear of the newest stage; progress is asserted to
		// stay 9.
		Stage(9, 9);
		Play();
		Run(16.5f);
		Assert.Equal("touch-ending", Application.loadedLevelName);
		Assert.Equal(new[] { 9, 3 }, new[] { StageSelect.stagestars[0], StageSelect.stagestars[9] });
	}

	[Fact]
	public void FailedStageShowsGameOverSavesNothingAndReturnsToTheMenu()
	{
		// Progress 3 makes stage 1 an earlier stage, and only four of six notes are tapped.
		Stage(1, 3);
		Play(taps: 4);
		Run(5.5f);
		Assert.Contains("GAME OVER", Scenes.result.GetComponent<Text>().text);
		Assert.True(Scenes.result.RetryButton.activeSelf);
		// The video button is hidden here, unlike the failed newest stage in the last test.
		Assert.False(Scenes.result.AdsBass.activeSelf);
		Assert.False(PlayerPrefs.HasKey("Stars") || PlayerPrefs.HasKey("scorehi"));
		Run(7f);
		Assert.Equal("touch-menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, "touch-bgm001")]
	[InlineData(2, "touch-menu")]
	public void ResultButtonsRetryOrGoToTheMenu(int button, string level)
	{
		string loaded = null;
		// Adding to SceneLoaded keeps Scenes.Build running and records the name of the last scene
		// loaded.
		Host.SceneLoaded += name => loaded = name;
		Stage();
		Play();
		Run(8f);
		Scenes.result.ButtonClick(button);
		Run(2.1f);
		Assert.Equal(level, loaded);
	}

	[Fact]
	public void ShareHandsTheStageAndStarsToTheShareSheet()
	{
		Stage();
		Play();
		Run(8f);
		// Console output is caught to read what the share sheet is given, and restored before the
		// asserts.
		TextWriter console = Console.Out;
		StringWriter shared = new StringWriter();
		Console.SetOut(shared);
		Scenes.result.ButtonClick(3);
		Run(0.1f);
		Assert.True(Scenes.stage.petnekoashiato.activeSelf);
		Assert.False(Scenes.result.ShareButton.activeSelf);
		Assert.Equal("image.png", Application.screenshot);
		Run(1f);
		Console.SetOut(console);
		Assert.False(Scenes.stage.petnekoashiato.activeSelf);
		Assert.Contains("Stage 1 Get 3 Stars!!", shared.ToString());
		Assert.Contains("/image.png", shared.ToString());
	}

	[Fact]
	public void FailedNewestStageOffersAVideoThatUnlocksTheNextStage()
	{
		// Stage 2 with progress 2 is the newest stage, and with no taps it fails.
		Stage(2, 2);
		Play(taps: 0);
		Run(6.5f);
		Assert.EndsWith("WATCH VIDEO UNLOCK NEXT STAGE →</size> 5", Scenes.result.GetComponent<Text>().text);
		Assert.True(Scenes.result.AdsButton.activeSelf);
		Scenes.ads.ShowAd();
		Assert.True(Scenes.ads.UnLockText.activeSelf);
		// Watching the video raises progress from 2 to 3 and saves it.
		Assert.Equal(3, StageSelect.stagestars[0]);
		Assert.Equal(3, PlayerPrefsX.GetIntArray("Stars", 0, 20)[0]);
	}
}
