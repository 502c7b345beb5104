// Plays the game from its title on the stand-in engine as a person would, doing the engine's part:
// frames of 1/60 s, each scene's objects built when it loads, the buttons pressed.
using System;
using UnityEngine;
using UnityEngine.UI;

// Remembers the menu on which stage 1 was pressed. A menu built again after the stage is a
// different object, which marks the return and ends the run.
StageSelect chosen = null;
// Host.Frame calls this after removing the old scene's objects, so the new ones exist before the
// next frame's Start calls.
Host.SceneLoaded = level =>
{
	Console.WriteLine("== " + level);
	Scenes.Build(level);
};
// Only records the name; the title is built at the end of the first Host.Frame.
Application.LoadLevel("title");

// 60 × 300 = 18000 frames of 1/60 s, or five minutes of game time.
for (int frame = 0; frame < 60 * 300; frame++)
{
	Host.Frame(1f / 60);
	switch (Application.loadedLevelName)
	{
		case "title":
			if (Scenes.title.StartButton.activeSelf && Scenes.startbutton.GetComponent<Button>().interactable)
			{
				Console.WriteLine("press START");
				Scenes.startbutton.TitleButtonA();
			}
			break;
		case "touch-menu":
			if (!Scenes.menu.menuicon[1].GetComponent<Button>().interactable || Scenes.menu == chosen)
				break;
			if (chosen != null)
			{
				Console.WriteLine("menu: " + Flat(Scenes.menu.startext[1].text) + " | " + Flat(Scenes.menu.startext[2].text)
					+ (Scenes.menu.menuicon[2].GetComponent<Button>().interactable ? " (stage 2 open)" : ""));
				return;
			}
			Console.WriteLine("menu: " + Flat(Scenes.menu.startext[1].text) + " | " + Flat(Scenes.menu.startext[2].text) + ", choose stage 1");
			Scenes.menu.ButtonClick(1);
			chosen = Scenes.menu;
			break;
		case "touch-bgm001":
			// gamemain sets a lane to exactly 15 in the frame its note arrives and lowers it by
			// about 1 each later frame, so each note is tapped once.
			if (gamemain.hitflag1 == 15f)
				Tap(1, Scenes.lane1.ButtonPushA, Scenes.lane1.HitStateText01);
			if (gamemain.hitflag2 == 15f)
				Tap(2, Scenes.lane2.ButtonPushA, Scenes.lane2.HitStateText01);
			if (gamemain.hitflag3 == 15f)
				Tap(3, Scenes.lane3.ButtonPushA, Scenes.lane3.HitStateText01);
			if (Scenes.result.GotoMenuButton.activeSelf && Scenes.result.ResultStar_obj.activeSelf)
			{
				Console.WriteLine("result: JUST GOOD POOR COMBO BONUS " + Flat(Scenes.result.result_nunber2.text)
					+ ", rate " + Flat(Scenes.result.result_nunber.text) + ", stars " + Scenes.result.ResultStarText.text
					+ ", score " + gamemain.score);
				// Hiding the stars stops this line from printing again on the following frames.
				Scenes.result.ResultStar_obj.SetActive(false);
			}
			break;
	}
}

void Tap(int lane, Action push, Text judgment)
{
	push();
	Console.WriteLine("lane " + lane + ": " + judgment.text);
}

// Joins the non-empty lines with spaces, so "1\n★★☆" becomes "1 ★★☆".
string Flat(string text)
{
	return string.Join(" ", text.Split('\n', StringSplitOptions.RemoveEmptyEntries));
}
