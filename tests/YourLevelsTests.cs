using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class YourLevelsTests
{
	// A level text with the test board and the given title.
	static string Named(string title) { return PhysicsTests.Level().Replace("Test:", title + ":"); }

	static LevelMaker Levels(Play p, int howMany)
	{
		LevelMaker lm = p.Get<LevelDrawing>().lm;
		for (int i = 0; i < howMany; i++) lm.putLevelMadeText(i, Named("L" + i), false);
		return lm;
	}

	// Opens the share screen of your level 0, with the given title.
	static ShareScreen ShareOf(Play p, string title)
	{
		p.Get<LevelDrawing>().lm.putLevelMadeText(0, Named(title), false);
		p.Run("press MenuControl levelHit 100 0;press MenuControl toEditScreen;press EditorControl showCode");
		return p.Get<ShareScreen>();
	}

	// Your level list goes a page on and back, and its new-level slot adds a blank level and opens it.
	[Fact]
	public void YourLevelsTurnPagesAndTheNewSlotOpensABlankLevel()
	{
		Play p = new Play();
		LevelMaker lm = Levels(p, 13);
		Assert.Contains("orb 12: greenCircle L12", p.Run("press MenuControl showMinEditorFirst;show"));
		string second = p.Run("press MinMaker nextHit;show");
		Assert.Contains("orb 0: greenCircleNew", second);
		Assert.False(p.Get<MinMaker>().nextButton.activeSelf);
		Assert.Contains("orb 1: greenCircle (dimmed)", second);
		Assert.Contains("orb 0: greenCircle L0", p.Run("press MinMaker prevHit;show"));
		p.Run("press MinMaker nextHit;press FloatingOrb#0 takeAction");
		Assert.Equal(14, lm.howManyUserLevels());
		Assert.Equal(100, p.Get<GameLoop>().catNow);
		Assert.Equal(13, p.Get<GameLoop>().levelNow);
	}

	// The editor paints by click and by drag with the button held, outlines the walls, plays the
	// level, and steps to the next and previous level while editing.
	[Fact]
	public void TheEditorPaintsOutlinesWallsPlaysAndSteps()
	{
		Play p = new Play();
		LevelMaker lm = p.Get<LevelDrawing>().lm;
		lm.addBlank();
		lm.putLevelMadeText(1, Named("Second"), false);
		EditorControl ec = p.Get<EditorControl>();
		p.Run("press MenuControl levelHit 100 0;press MenuControl toEditScreen;press TileButton#4 hitMe;press TileLabel#0 hitMeClick;"
			+ "press TileButton#2 hitMe;press TileLabel#17 hitMeClick;press TileButton#1 hitMe;mouse 512 384;down;"
			+ "press TileLabel#40 hitMeHover;press TileLabel#41 hitMeHover;up;press TileLabel#42 hitMeHover;type EditorControl titleInput Painted");
		string edited = p.Run("show");
		Assert.Contains("#P................G#", edited);
		Assert.Contains("input titleInput: Painted", edited);
		int[] map = ec.getMap();
		Assert.Equal(new[] { 4, 2, 1, 1, 0 }, new[] { map[21], map[38], map[65], map[66], map[67] });
		Assert.Equal(62 + 6, ec.tileHolder.transform.Cast<Transform>().Count(t => t.GetComponent<TileLabel>() == null));
		string played = p.Run("press MenuControl fromEditScreen;show");
		Assert.Contains("title: 1. Painted", played);
		Assert.Contains("#P................G#", played);
		Assert.Contains("#....##............#", played);
		p.Run("press MenuControl toEditScreen;press MenuControl nextHitInEdit");
		Assert.True(ec.gameObject.activeSelf);
		Assert.Equal("Second", ec.getTitle());
		p.Run("press MenuControl prevHitInEdit");
		Assert.Equal(0, ec.currentLev);
		Assert.Equal("Painted", ec.getTitle());
	}

	// With the trash toggle on, an orb on the second page deletes its own level.
	[Fact]
	public void TheTrashToggleDeletesTheOrbsLevel()
	{
		Play p = new Play();
		LevelMaker lm = Levels(p, 14);
		p.Run("press MenuControl showMinEditorFirst;press MinMaker nextHit;press TrashControl trashToggle");
		Assert.True(p.Get<MinMaker>().orbList[0].trashButton.activeSelf);
		string left = p.Run("press FloatingOrb#0 takeAction;show");
		Assert.Equal(13, lm.howManyUserLevels());
		Assert.Equal("L12", lm.fetchTitle(100, 12));
		Assert.Contains("orb 0: greenCircleNew", left);
		Assert.False(p.Get<TrashControl>().isOn());
	}

	// The share screen shows the level's code and long link, copies both, shortens the link and
	// opens the tweet, post and forums addresses.
	[Fact]
	public void TheShareScreenShowsCopiesShortensAndPosts()
	{
		Play p = new Play();
		LevelMaker lm = p.Get<LevelDrawing>().lm;
		ShareScreen ss = ShareOf(p, "Shared");
		string code = ss.initialText;
		Assert.StartsWith("Shared:", lm.decompressIt(code));
		string bracketed = ss.theCurrentLevel.text, link = ss.bitlyLabel.text;
		Assert.Contains(code, bracketed);
		Assert.EndsWith("?lvl=" + code, link);
		Assert.Contains("clipboard: " + bracketed, p.Run("press ShareScreen copyLong;show"));
		Assert.Contains("clipboard: " + link, p.Run("press ShareScreen copyLink;show"));
		p.Run("press ShareScreen createBitly;wait 0.1");
		Assert.StartsWith("http://bit.ly/", ss.bitlyLabel.text);
		string opened = p.Run("press ShareScreen twitterHit;press ShareScreen facebookHit;press ShareScreen forumsPressed");
		Assert.Contains("open: http://twitter.com/intent/tweet?text=%22Shared%22", opened);
		Assert.Contains("open: http://www.facebook.com/dialog/feed?", opened);
		Assert.Contains("open: http://gamestudio.example/forums/", opened);
	}

	// A code copied from the share screen and pasted on the load screen becomes a new level and opens;
	// an invalid one shows the bar.
	[Fact]
	public void TheLoadScreenOpensAValidCodeAndRejectsAnInvalidOne()
	{
		Play p = new Play();
		LevelMaker lm = p.Get<LevelDrawing>().lm;
		string bracketed = ShareOf(p, "Loaded").theCurrentInput.value;
		Assert.Contains("screens: min load", p.Run("press MenuControl showMinEditorFirst;press MinMaker loadHit;show"));
		Assert.Contains("title: 2. Loaded", p.Run("type LoadScreen input " + bracketed + ";press LoadScreen loadHit;show"));
		Assert.Equal(2, lm.howManyUserLevels());
		p.Run("press MenuControl showMinEditorFirst;press MinMaker loadHit;type LoadScreen input zz12;press LoadScreen loadHit");
		Assert.True(p.Get<MenuControl>().invalidScreen.gameObject.activeSelf);
		Assert.Equal(2, lm.howManyUserLevels());
	}

	// The level server's levels are listed, one is played and won and shows as beaten; when the
	// server fails, the error screen retries and cancels.
	[Fact]
	public void PlayerMadeLevelsDownloadPlayAndShowTheirErrorScreen()
	{
		Play p = new Play();
		string list = p.Run("press MenuControl serverLevelsHit;wait 0.1;show");
		Assert.Contains("orb 0: greenCircleNew Straight On", list);
		Assert.Contains("orb 3: greenCircleNew Spike Ring", list);
		p.Run("press FloatingOrb#0 takeAction;hold right;wait 6;release right");
		Assert.Contains("orb 0: greenCircle Straight On", p.Run("press MenuControl showMinFromLevel;show"));
		// A server page holds 15 levels; Next shows when there are more.
		LevelMaker lm = p.Get<LevelDrawing>().lm;
		for (int i = 4; i < 16; i++) lm.putLevelMadeText(i, Named("S" + i), true);
		p.Run("press MenuControl showMinServerFirst");
		Assert.True(p.Get<MinMaker>().nextButton.activeSelf);
		Assert.Contains("orb 0: greenCircleNew S15", p.Run("press MinMaker nextHit;show;press MinMaker buttonWasHit 0"));
		Assert.Equal(15, p.Get<GameLoop>().levelNow);
		string keep = ServerStandIns.levelFile;
		try
		{
			ServerStandIns.levelFile = keep + ".missing";
			p.Run("press MenuControl showTitle;press MenuControl serverLevelsHit;wait 0.1");
			Assert.Contains("screens: server serverError", p.Run("show"));
			ServerStandIns.levelFile = keep;
			Assert.Contains("screens: min", p.Run("press ServerControl retryIt;wait 0.1;show"));
			ServerStandIns.levelFile = keep + ".missing";
			Assert.Contains("screens: title", p.Run("press MenuControl serverLevelsHit;wait 0.1;press ServerControl cancelIt;show"));
		}
		finally { ServerStandIns.levelFile = keep; }
	}

	// A shared link's level is added to your levels, or played once: reset replays it, next goes
	// back; a bad code shows the invalid screen.
	[Fact]
	public void ASharedLinkAddsOrPlaysItsLevel()
	{
		LevelMaker codes = (LevelMaker)ScriptableObject.CreateInstance("LevelMaker");
		Play p = new Play("http://www.gamestudio.example/x.html?lvl=" + codes.compressIt(Named("Linked")));
		GameLoop gl = p.Get<GameLoop>();
		Assert.Contains("title: 1. Linked", p.Run("press MenuControl tryToLoadFromURL;show"));
		Assert.Equal(1, gl.ld.lm.howManyUserLevels());
		Assert.Contains("title: Linked", p.Run("press MenuControl showMinFromLevel;press MenuControl tryToLoadFake;show"));
		Assert.False(p.Get<MenuControl>().lmcW.bEdit.activeSelf);
		Assert.Contains("level: round 20", p.Run("press GameLoop resetHit;show"));
		Assert.Contains("screens: title", p.Run("press GameLoop nextHit;show"));
		Play bad = new Play("http://www.gamestudio.example/x.html?lvl=zz12");
		bad.Run("press MenuControl tryToLoadFake");
		Assert.True(bad.Get<MenuControl>().invalidScreen.gameObject.activeSelf);
	}

	// loadHit: style 0 overwrites the level being edited, 1 and 3 add one of your levels, each then
	// played; 2 adds a server level and stays.
	[Fact]
	public void LoadHitStylesPickTheSlotAndTheScreen()
	{
		Play p = new Play();
		LevelMaker lm = Levels(p, 2);
		EditorControl ec = p.Get<EditorControl>();
		GameLoop gl = p.Get<GameLoop>();
		string code = lm.compressIt(Named("New"));
		ec.currentLev = 0;
		ec.loadHit(code, 0);
		Assert.Equal(new object[] { 2, "New", 0, true }, new object[] { lm.howManyUserLevels(), lm.fetchTitle(100, 0), gl.levelNow, gl.playing });
		ec.loadHit(code, 1);
		Assert.Equal(new[] { 3, 2, 2 }, new[] { lm.howManyUserLevels(), ec.currentLev, gl.levelNow });
		p.Run("press MenuControl showMinEditorFirst");
		ec.loadHit(code, 2);
		Assert.Equal(new[] { 3, 1 }, new[] { lm.howManyUserLevels(), lm.howManyServerLevels() });
		Assert.True(p.Get<MenuControl>().minMenu.activeSelf);
		ec.loadHit(code, 3);
		Assert.Equal(new[] { 4, 3, 100 }, new[] { lm.howManyUserLevels(), gl.levelNow, gl.catNow });
		ec.loadHit("zz12", 1);
		Assert.Equal(4, lm.howManyUserLevels());
		Assert.True(p.Get<MenuControl>().invalidScreen.gameObject.activeSelf);
	}

	// The hint keeps two lines: later line breaks join the second line; a lone trailing break is
	// kept in the box but not in the level.
	[Fact]
	public void TheHintIsKeptToTwoLines()
	{
		Play p = new Play();
		EditorControl ec = p.Get<EditorControl>();
		p.Get<LevelDrawing>().lm.addBlank();
		p.Run("press MenuControl levelHit 100 0;press MenuControl toEditScreen;type EditorControl hintInput a\\nb\\nc\\nd");
		Assert.Equal(new[] { "a\nbcd", "a\nbcd", "a\nbcd" }, new[] { ec.getHint(), ec.hintInput.value, ec.hintLabel.text });
		ec.hintInput.value = "a\n";
		Assert.Equal(new[] { "a", "a\n" }, new[] { ec.getHint(), ec.hintInput.value });
	}

	// A second goal or player replaces the first; nothing is painted before a tile is chosen.
	[Fact]
	public void TheEditorKeepsOneGoalAndOnePlayer()
	{
		Play p = new Play();
		p.Get<LevelDrawing>().lm.addBlank();
		p.Run("press MenuControl levelHit 100 0;press MenuControl toEditScreen");
		EditorControl ec = p.Get<EditorControl>();
		ec.hitMe(1, 1);
		Assert.Equal(0, ec.getMap()[21]);
		ec.chooseMe(2);
		ec.hitMe(1, 1);
		ec.hitMe(5, 5);
		ec.chooseMe(4);
		ec.hitMe(2, 2);
		ec.chooseMe(5);
		ec.hitMe(3, 3);
		int[] map = ec.getMap();
		Assert.Equal(new[] { 105 }, Enumerable.Range(0, 300).Where(i => map[i] == 2));
		Assert.Equal(new[] { 63 }, Enumerable.Range(0, 300).Where(i => map[i] == 4 || map[i] == 5));
	}

	// The level list is read from every array in the server's answer, each object's fields taken as
	// title, content, hint, author; a level whose code is invalid is left out.
	[Fact]
	public void TheServerListIsReadFromItsArrayOfLevels()
	{
		LevelMaker codes = (LevelMaker)ScriptableObject.CreateInstance("LevelMaker");
		string file = Path.GetTempFileName();
		File.WriteAllText(file, "{\"count\": 3, \"levels\": [{\"title\": \"x\", \"content\": \"" + codes.compressIt(Named("First")) + "\", \"hint\": \"h\", \"author\": \"a\"},"
			+ " {\"title\": \"y\", \"content\": \"zz12\", \"hint\": \"h\", \"author\": \"b\"},"
			+ " {\"title\": \"z\", \"content\": \"" + codes.compressIt(Named("Third")) + "\", \"hint\": \"h\", \"author\": \"c\"}]}");
		string keep = ServerStandIns.levelFile;
		ServerStandIns.levelFile = file;
		try
		{
			Play p = new Play();
			p.Run("press MenuControl serverLevelsHit;wait 0.1");
			LevelMaker lm = p.Get<LevelDrawing>().lm;
			Assert.Equal(new[] { "First", "Third" }, lm.fetchListOfTitlesMade(0, lm.howManyServerLevels(), true));
			Assert.True(p.Get<MenuControl>().invalidScreen.gameObject.activeSelf);
		}
		finally { ServerStandIns.levelFile = keep; }
	}
}
