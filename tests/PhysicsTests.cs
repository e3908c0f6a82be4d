using System.Linq;
using UnityEngine;
using Xunit;

public class PhysicsTests
{
	// A level text: walls round the border, the player at column 3 of row 7, the goal at column 16,
	// and the given extra tiles (cell index, code).
	public static string Level(params int[] extra)
	{
		int[] cells = new int[300];
		for (int i = 0; i < 300; i++) if (i % 20 == 0 || i % 20 == 19 || i / 20 == 0 || i / 20 == 14) cells[i] = 1;
		cells[143] = 4;
		cells[156] = 2;
		for (int i = 0; i < extra.Length; i += 2) cells[extra[i]] = extra[i + 1];
		return "Test:A hint:" + string.Join(",", cells);
	}

	static Nucleus Player(Play p) { return p.Get<GameLoop>().nArray.First(n => n.isPlayer); }

	[Fact]
	public void AWallStopsThePlayer()
	{
		Play p = new Play();
		p.Run("press MenuControl levelHit 0 1;hold left;wait 4");
		float x = Player(p).transform.position.x;
		Assert.InRange(x, Constants.kMinXBoard + 0.6f, Constants.kMinXBoard + 1.2f);
		p.Run("wait 1");
		Assert.Equal(x, Player(p).transform.position.x, 2);

		// Let go, the player keeps 0.93 of its speed each 1/30 s.
		p.Run("release left");
		Player(p).theRB.velocity = new Vector2(0.5f, 0);
		p.Run("wait 1");
		Assert.InRange(Player(p).theRB.velocity.x, 0.03f, 0.1f);
	}

	[Fact]
	public void SpikesRestartTheLevel()
	{
		Play p = new Play();
		p.Get<MenuControl>().playedList[0][1] = 1;
		p.Run("press MenuControl levelHit 0 1");
		Nucleus first = Player(p);
		string shown = p.Run("hold right;hold up");
		while (!shown.Contains("diedSound")) shown = p.Run("wait 0.05");
		Assert.Single(shown.Split('\n'), line => line == "sound: diedSound");
		Assert.True(first == null);
		Assert.True(p.Get<GameLoop>().playing);
	}

	[Fact]
	public void TimedSpikesKillOnlyWhileOn()
	{
		Play p = new Play();
		p.Get<LevelDrawing>().lm.putLevelMadeText(0, Level(145, 72, 146, 1), false);
		Assert.DoesNotContain("diedSound", p.Run("press MenuControl levelHit 100 0;hold right;wait 1.5"));
		Assert.Contains("sound: diedSound", p.Run("wait 2"));
	}
}
