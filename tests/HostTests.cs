/*
 * Checks that the game starts on the title screen and that key p leaves it there. It then checks
 * that showMax opens the round map with orb 0 blue and orbs 1 to 7 grey.
 */
using UnityEngine;
using Xunit;

public class HostTests
{
	[Fact]
	public void StartShowsTheTitleAndTheRoundMapOpensWithRoundZeroOnly()
	{
		Play p = new Play();
		Assert.Contains("screens: title", p.Run("show"));
		Assert.Contains("screens: title", p.Run("key p;show"));
		string map = p.Run("press MenuControl showMax;show");
		Assert.Contains("screens: max", map);
		Assert.Contains("orb 0: blueCircle", map);
		for (int i = 1; i < 8; i++) Assert.Contains("orb " + i + ": greyCircle", map);
	}
}
