/*
 * Each test builds its own Play, which starts on a new progress file unless given one, and drives
 * it with semicolon-separated commands such as press, mouse, key, hold, wait and show. Run returns
 * only what those commands printed, so assertions read the printed lines or the state of the
 * scene's components. Progress is often set before the commands by calling beatLevel or unlockAll,
 * or by writing playedList directly. In playedList, 0 is locked, 1 is open and 2 is beaten.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TheRoundMapHintsABeginnerAndOpensAnUnbeatenRoundsFirstLevel()
	{
		Play p = new Play();
		// On a fresh progress file nothing is beaten yet, so the round map shows the beginner
		// hint.
		p.Run("press MenuControl showMax");
		Assert.True(p.Get<OrbController>().hintBegin.activeSelf);
		Assert.Contains("lesson: Lesson1", p.Run("press FloatingOrb#0 takeAction;show"));
	}

	[Fact]
	public void TheLevelListShowsBeatenOpenAndLockedLevelsAndGoesBack()
	{
		Play p = new Play();
		p.Get<MenuControl>().beatLevel(0, 0);
		// After beatLevel(0, 0), level 0 holds 2, level 1 holds 1 and level 2 is still 0, which
		// the list prints as green, blue and grey orbs.
		string list = p.Run("press MenuControl showMin 0;show");
		Assert.Contains("screens: min", list);
		Assert.Contains("orb 0: greenCircle", list);
		Assert.Contains("orb 1: blueCircle", list);
		Assert.Contains("orb 2: greyCircle", list);
		Assert.Contains("screens: max", p.Run("press MinMaker backHit;show"));
	}

	[Fact]
	public void ALevelIsDrawnWithItsTitleHintPictureAndMeter()
	{
		Play p = new Play();
		p.Get<MenuControl>().unlockAll();
		string shown = p.Run("press MenuControl levelHit 0 1;show");
		// levelHit takes the round and then the level, and the title numbers levels from 1, so
		// level 1 is titled "2. ".
		Assert.Contains("title: 2. ", shown);
		Assert.Contains("hint picture: hint2", shown);
		// The drawn board's tiles are children of LevelDrawing, so a drawn level has many more
		// than 50 of them.
		Assert.True(p.Get<LevelDrawing>().transform.childCount > 50);
		Assert.Contains("meter: violet", p.Run("press MenuControl levelHit 2 1;show"));
	}

	[Fact]
	public void ThePointerWalksThePlayerInBothControlStyles()
	{
		Play p = new Play();
		p.Run("press MenuControl levelHit 0 1");
		float start = p.Player().transform.position.x;
		// In the default control style, holding the pointer at x 845 shows a path marker and walks
		// the player more than half a unit right in one second.
		Assert.Contains("path marker", p.Run("mouse 845 384;down;wait 1;show;up"));
		Assert.True(p.Player().transform.position.x > start + 0.5f);
		// strangeControlHit switches the style and shows its lesson, and the tap that follows
		// dismisses it.
		p.Run("press GameLoop strangeControlHit;mouse 512 384;down;up");
		start = p.Player().transform.position.x;
		// In the other style, dragging from x 300 to x 500 walks the player right.
		p.Run("mouse 300 384;down;mouse 500 384;wait 1;up");
		Assert.True(p.Player().transform.position.x > start + 0.5f);
	}

	[Fact]
	public void TheControlsPickerSavesTheChoiceShowsItsInstructionAndATapGoesOn()
	{
		Play p = new Play();
		p.Run("press MenuControl levelHit 0 1");
		Assert.Contains("screens: controls", p.Run("press GameLoop settingsHit;show"));
		Assert.Contains("lesson: StrangeControls", p.Run("press GameLoop strangeControlHit;show"));
		// The chosen style is stored in PlayerPrefs as 1, so it outlasts the run.
		Assert.Equal(1, PlayerPrefs.GetInt("controlScheme"));
		Assert.Contains("player:", p.Run("mouse 512 384;down;up;show"));
	}

	[Fact]
	public void TheLastTapOfALessonBuildsItsLevel()
	{
		Play p = new Play();
		// Level 2 of round 0 is a lesson that needs eight taps; after the last one the lesson line
		// is gone and a player is printed.
		string shown = p.Run("press MenuControl levelHit 0 2;mouse 512 384" + string.Concat(Enumerable.Repeat(";down;up", 8)) + ";show");
		Assert.DoesNotContain("lesson:", shown);
		Assert.Contains("player:", shown);

		// A tap before the first frame's thick look keeps the second frame's light pattern.
		p.Get<MenuControl>().unlockAll();
		p.Run("press MenuControl levelHit 6 0;mouse 512 384;wait 1;down;up;wait 3");
		Assert.Equal(3, ((Lesson10)Runner.Find("Lesson10")).typeOfState);
	}

	[Fact]
	public void WinningSavesProgressShowsTheWonScreenAndSpaceGoesOn()
	{
		Play p = new Play();
		// Holding right for six seconds walks the player past the spike row checked by the first
		// show and onto the goal without a death.
		string won = p.Run("press MenuControl levelHit 0 1;show;hold right;wait 6;release right;wait 3;show");
		Assert.Contains("#.......^..^..^..^.#", won);
		Assert.DoesNotContain("diedSound", won);
		Assert.Contains("screens: inner won", won);
		Assert.Contains("label yayText:", won);
		Assert.Contains("label knowledgeText: " + p.Get<LevelDrawing>().lm.fetchLearnedText(0, 1), won);
		// The saved progress string's character at index 1 becomes 2, the beaten value, for level
		// 1.
		Assert.Contains("2", PlayerPrefs.GetString("ProgressIs3").Substring(1, 1));
		// The link's fragment carries the round and level just won, here 0n1.
		Assert.Matches("open: http://www.partner.example/.*#0n1", p.Run("press MenuControl learnMoreSpecific"));
		Assert.Contains("lesson: Lesson2", p.Run("key space;show"));
	}

	// A level's start is sent once, not again on a reset or a death, and its win once.
	[Fact]
	public void AnalyticsGetALevelsStartAndWinOnce()
	{
		Play p = new Play();
		p.Get<MenuControl>().playedList[0][1] = 1;
		// The player resets, then jumps into the spikes while holding right, restarts and wins.
		// Even so, the start event is printed once and the win event once, and they are the only
		// two event lines.
		string[] lines = p.Run("press MenuControl levelHit 0 1;press GameLoop resetHit;hold right;hold up;wait 1;release up;wait 6").Split('\n');
		Assert.Contains("sound: diedSound", lines);
		Assert.Single(lines, line => line.StartsWith("event: Started Level 1 "));
		Assert.Single(lines, line => line.StartsWith("event: Won Level 1 "));
		Assert.Equal(2, lines.Count(line => line.StartsWith("event:")));
	}

	[Fact]
	public void NextPreviousResetAndBackWorkByButtonsAndKeys()
	{
		Play p = new Play();
		p.Get<MenuControl>().unlockAll();
		GameLoop gl = p.Get<GameLoop>();
		// From level 3, key p goes on to 4, and key o and prevHit each step back one, ending on 2.
		p.Run("press MenuControl levelHit 0 3;key p");
		Assert.Equal(4, gl.levelNow);
		p.Run("key o;press GameLoop prevHit");
		Assert.Equal(2, gl.levelNow);
		Nucleus before = p.Player();
		p.Run("key r");
		// A reset destroys the old player, and Unity's == makes a destroyed object equal null; the
		// level number stays 2.
		Assert.True(before == null);
		Assert.Equal(2, gl.levelNow);
		string list = p.Run("press MenuControl showMinFromLevel;show");
		Assert.Contains("screens: min", list);
		Assert.DoesNotContain("titleText", list);
		p.Run("press MenuControl levelHit 0 3");
		Assert.Contains("screens: title", p.Run("press MenuControl showTitleFromLevel;show"));
	}

	[Fact]
	public void ProgressIsKeptAcrossRunsAndCanBeResetOrUnlocked()
	{
		string prefs = Path.Combine(Path.GetTempPath(), "prefs-kept-" + System.Guid.NewGuid() + ".json");
		// This first Play only saves to the shared file, and the second Play reads the beaten
		// level back from it.
		new Play(prefs: prefs).Get<MenuControl>().beatLevel(0, 0);
		Play p = new Play(prefs: prefs);
		MenuControl mc = p.Get<MenuControl>();
		Assert.Equal(2, mc.playedList[0][0]);
		// clearHit only asks in a popup; resetProgress does the clearing, so level 1 drops back to
		// locked.
		Assert.Contains("screens: title popup", p.Run("press MenuControl clearHit;show"));
		p.Run("press MenuControl resetProgress");
		Assert.Equal(0, mc.playedList[0][1]);
		Assert.Contains("screens: title unlocked", p.Run("press MenuControl clearHit;press MenuControl ttgPressed;show"));
		// ttgPressed on that popup sets every level of every round to 2.
		Assert.True(mc.playedList.All(round => round.All(level => level == 2)));
	}

	[Fact]
	public void TheAboutScreenAndTheLinksOpen()
	{
		Play p = new Play();
		Assert.Contains("screens: about", p.Run("press MenuControl showAbout;show"));
		string links = p.Run("press MenuControl moreInfoPressed;press MenuControl ttgPressed;press MenuControl melvodorPressed;press MenuControl contestPressed");
		// Each of the four link buttons prints one open line.
		Assert.Equal(4, links.Split('\n').Count(l => l.StartsWith("open: http://")));
	}

	[Fact]
	public void SoundsPlayOnActionsButNotAtStartUp()
	{
		Play p = new Play();
		// startup holds what the constructor's first frame printed.
		Assert.DoesNotContain("sound:", p.startup);
		string lesson = p.Run("press MenuControl levelHit 0 0");
		Assert.Contains("sound: buttonSound", lesson);
		Assert.Contains("sound: whooshSound", lesson);
		Assert.True(p.Get<AudioController>().whooshSound.isPlaying);
		p.Run("press MenuControl showTitleFromLevel");
		// The whoosh sound keeps playing inside a level and stops on returning to the title.
		Assert.False(p.Get<AudioController>().whooshSound.isPlaying);
	}

	[Fact]
	public void BeatingLastLevelsUnlocksRounds()
	{
		MenuControl mc = new Play().Get<MenuControl>();
		// Each round's last level index: beating round 0's last level opens rounds 1 and 2, round
		// 1's opens round 4, round 2's opens rounds 3, 5 and 6, and round 4's opens round 7.
		int[] last = { 5, 2, 3, 1, 1, 1, 1, 1 };
		mc.beatLevel(0, last[0]);
		Assert.Equal(new[] { 1, 1 }, new[] { mc.playedList[1][0], mc.playedList[2][0] });
		Assert.Equal(0, mc.playedList[3][0]);
		mc.beatLevel(1, last[1]);
		Assert.Equal(1, mc.playedList[4][0]);
		Assert.Equal(0, mc.playedList[3][0]);
		mc.beatLevel(2, last[2]);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { mc.playedList[3][0], mc.playedList[5][0], mc.playedList[6][0] });
		Assert.Equal(0, mc.playedList[7][0]);
		mc.beatLevel(4, last[4]);
		Assert.Equal(1, mc.playedList[7][0]);
		Assert.Equal(2, mc.playedList[0][last[0]]);
	}

	[Fact]
	public void DemoModeOpensOnlyRoundsOneAndTwo()
	{
		MenuControl mc = new Play().Get<MenuControl>();
		mc.demoMode = true;
		mc.beatLevel(0, 5);
		mc.beatLevel(1, 2);
		mc.beatLevel(2, 3);
		// In demo mode, the same wins that open rounds 3 to 6 in the full game leave them locked.
		Assert.Equal(new[] { 1, 1, 0, 0, 0, 0 }, new[] { 1, 2, 3, 4, 5, 6 }.Select(r => mc.playedList[r][0]));
	}

	[Fact]
	public void AdjustingPastTheLastLevelGoesToTheMapAndALockedLevelIsNotEntered()
	{
		Play p = new Play();
		GameLoop gl = p.Get<GameLoop>();
		p.Run("press MenuControl levelHit 0 0");
		// Level 1 is still locked, so stepping forward from level 0 stays on 0.
		gl.adjustLevel(1);
		Assert.Equal(0, gl.levelNow);
		p.Get<MenuControl>().unlockAll();
		p.Run("press MenuControl levelHit 1 2");
		// Level 2 is round 1's last level, so next leads to the round map.
		Assert.Contains("screens: max", p.Run("press GameLoop nextHit;show"));
	}
}
