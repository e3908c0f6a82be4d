using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LibraryTests
{
	[Fact]
	public void LevelCodeEncodingRoundTripsClampsAndDropsAnOddCharacter()
	{
		byte[] bytes = { 0, 1, 31, 32, 33, 64, 200, 255 };
		string code = StringByte.fullConversion(bytes);
		Assert.Matches("^[0-9a-w]+$", code);
		Assert.Equal(bytes, StringByte.fullConversionToByte(code));
		Assert.Equal(new byte[] { 255 }, StringByte.fullConversionToByte("w0"));
		Assert.Equal(StringByte.fullConversionToByte("a1"), StringByte.fullConversionToByte("a1b"));
	}

	// The scene's UI manager drives tk2dUITime, and the open orb's highlight animates by it: slow
	// motion is undone, and while paused real time counts, capped at 1/15 s a frame.
	[Fact]
	public void UiTimeFollowsRealTimeWhilePausedAndDrivesTheAnimator()
	{
		Play p = new Play();
		p.Get<MenuControl>().beatLevel(0, 0);
		p.Run("press MenuControl showMin 0");
		tk2dUISpriteAnimator animator = ((FloatingOrb)Runner.Find("FloatingOrb#1")).highlightGO.GetComponent<tk2dUISpriteAnimator>();
		float clip = animator.clipTime;
		Time.timeScale = 0.5f;
		p.Run("wait 1");
		Assert.Equal(Time.deltaTime / 0.5f, tk2dUITime.deltaTime, 4);
		Assert.Equal(clip + 1, animator.clipTime, 2);
		Time.timeScale = 0;
		Application.targetFrameRate = 10;
		p.Run("wait 1");
		Assert.Equal(0, Time.deltaTime);
		Assert.Equal(1f / 15, tk2dUITime.deltaTime, 4);
	}
}
