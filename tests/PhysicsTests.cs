/*
 * Builds test level texts from a walled board and checks that walls stop the player, that the
 * player slows after letting go, and that spikes and timed spikes restart the level. Level is also
 * used by the particle and your-levels tests.
 */
using UnityEngine;
using Xunit;

public class PhysicsTests
{
	// A level text: walls round the border, the player at column 3 of row 7, the goal at column 16,
	// and the given extra tiles (cell index, code).
	public static string Level(params int[] extra)
	{
		int w = Constants.kWidth, h = Constants.kHeight;
		int[] cells = new int[w * h];
		// Cells in the first or last column or row get code 1, the wall code.
		for (int i = 0; i < cells.Length; i++) if (i % w == 0 || i % w == w - 1 || i / w == 0 || i / w == h - 1) cells[i] = 1;
		cells[143] = 4;
		cells[156] = 2;
		// The extra pairs are written last, so they can replace a wall, the player or the goal;
		// for example, (143, 5) replaces the player's cell.
		for (int i = 0; i < extra.Length; i += 2) cells[extra[i]] = extra[i + 1];
		return "Test:A hint:" + string.Join(",", cells);
	}

	[Fact]
	public void AWallStopsThePlayer()
	{
		Play p = new Play();
		p.Run("press MenuControl levelHit 0 1;hold left;wait 4");
		float x = p.Player().transform.position.x;
		// After four seconds of walking left, the player rests between 0.6 and 1.2 units from the
		// board's left edge, then stays put to two decimals.
		Assert.InRange(x, Constants.kMinXBoard + 0.6f, Constants.kMinXBoard + 1.2f);
		p.Run("wait 1");
		Assert.Equal(x, p.Player().transform.position.x, 2);

		// Let go, the player keeps 0.93 of its speed each 1/30 s.
		p.Run("release left");
		p.Player().theRB.velocity = new Vector2(0.5f, 0);
		p.Run("wait 1");
		// 0.93 to the power of 30 is about 0.113, so 0.5 falls to about 0.057 after one second.
		Assert.InRange(p.Player().theRB.velocity.x, 0.03f, 0.1f);
	}

	[Fact]
	public void SpikesRestartTheLevel()
	{
		Play p = new Play();
		p.Get<MenuControl>().playedList[0][1] = 1;
		p.Run("press MenuControl levelHit 0 1");
		Nucleus first = p.Player();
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
		// Tile 72 sits two cells right of the player, against a wall; there is no death in the
		// first 1.5 s, but there is one within the next 2 s.
		Assert.DoesNotContain("diedSound", p.Run("press MenuControl levelHit 100 0;hold right;wait 1.5"));
		Assert.Contains("sound: diedSound", p.Run("wait 2"));
	}
}
