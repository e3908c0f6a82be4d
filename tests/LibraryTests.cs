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

	[Fact]
	public void UiTimeFollowsRealTimeWhilePausedAndDrivesTheAnimator()
	{
		Engine.Reset();
		Application.targetFrameRate = 10;
		new GameObject("tk2dUIManager").AddComponent<tk2dUIManager>();
		tk2dUISpriteAnimator animator = new GameObject("Animator").AddComponent<tk2dUISpriteAnimator>();
		Time.timeScale = 0;
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(1f / 15, tk2dUITime.deltaTime, 4);
		Assert.Equal(1f / 15, animator.clipTime, 4);
		Application.targetFrameRate = 30;
		Engine.Frame();
		Assert.Equal(1f / 30, tk2dUITime.deltaTime, 4);
		Engine.Reset();
	}
}
