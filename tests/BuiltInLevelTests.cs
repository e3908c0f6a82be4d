/*
 * Walks every level of each built-in round and checks four things: the round sizes, that the
 * level's title:hint:cells text passes the maker's validity check, that the cells hold exactly one
 * 4-or-5 and exactly one 2, and that the title, the one-or-two-line hint and the learned text are
 * all present.
 */
using System.Linq;
using Xunit;

public class BuiltInLevelTests
{
	[Fact]
	public void EveryBuiltInLevelTextIsValidWithOnePlayerAndOneGoal()
	{
		LevelMaker lm = new Play().Get<LevelDrawing>().lm;
		// These are eight rounds with 23 levels in all. The outer loop takes its round count from
		// this array, so a round added to the game needs an entry here too.
		int[] lengths = { 6, 3, 4, 2, 2, 2, 2, 2 };
		for (int r = 0; r < lengths.Length; r++)
		{
			Assert.Equal(lengths[r], lm.fetchRoundLength(r));
			for (int l = 0; l < lengths[r]; l++)
			{
				// The level's text as writeLevel prints it: title:hint:cells.
				int[] cells = lm.fetchLevel(r, l);
				string text = lm.fetchTitle(r, l) + ":" + lm.fetchHint(r, l) + ":" + string.Join(",", cells);
				Assert.True(lm.checkValidityOfDecompressedString(text), text);
				Assert.Equal(1, cells.Count(c => c == 4 || c == 5));
				Assert.Equal(1, cells.Count(c => c == 2));
				Assert.NotEqual(string.Empty, lm.fetchTitle(r, l));
				Assert.InRange(lm.fetchHint(r, l).Split('\n').Length, 1, 2);
				Assert.NotEqual(string.Empty, lm.fetchLearnedText(r, l));
			}
		}
	}
}
