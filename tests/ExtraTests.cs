/*
 * Drives the game through Play command scripts to check side features. It covers the god-mode
 * palette, the edited level being logged, and the palette staying hidden without god mode. It also
 * covers the Kongregate user string landing in private fields, and the background dust and
 * rotating decoration moving and staying in bounds.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ExtraTests
{
	[Fact]
	public void GodModeShowsThePaletteSetsATileAndLogsTheLevel()
	{
		Play p = new Play(god: true);
		GameLoop gl = p.Get<GameLoop>();
		Assert.Contains("screens: inner palette", p.Run("press MenuControl levelHit 0 1;key tab;show"));
		// Index 3 picks the fourth EditButton under the edit screen. Its world position is turned
		// into screen coordinates so the scripted mouse down and up land on it.
		EditButton button = gl.EditScreen.GetComponentsInChildren<EditButton>()[3];
		Vector3 at = Camera.main.WorldToScreenPoint(button.transform.position);
		Assert.Contains("log: My value", p.Run("mouse " + at.x + " " + at.y + ";down;up"));
		Assert.Equal(button.myValue, gl.currentlyAdding);
		// The (?s) flag lets .* cross newlines, so the logged level only has to contain ":1,1,1"
		// somewhere after "log: ".
		Assert.Matches("(?s)log: .*:1,1,1", p.Run("key space"));
		p.Run("press MenuControl melvodorPressed");
		Assert.True(p.Get<MenuControl>().playedList.All(round => round.All(level => level == 2)));
	}

	[Fact]
	public void WithoutGodModeTabShowsNoPalette()
	{
		Play p = new Play();
		Assert.DoesNotContain("palette", p.Run("press MenuControl levelHit 0 1;key tab;show"));
	}

	[Fact]
	public void KongregateUserInfoIsTaken()
	{
		Play p = new Play();
		MenuControl mc = p.Get<MenuControl>();
		p.Run("press MenuControl OnKongregateAPILoaded \"7|name|token\"");
		// Both fields are private, so they are read by reflection. If either is renamed, GetField
		// returns null and GetValue then throws.
		FieldInfo id = typeof(MenuControl).GetField("userId", BindingFlags.NonPublic | BindingFlags.Instance);
		FieldInfo user = typeof(MenuControl).GetField("username", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.Equal(7, id.GetValue(mc));
		Assert.Equal("name", user.GetValue(mc));
	}

	[Fact]
	public void TheBackgroundDriftsAndWrapsAndTheDecorationsMove()
	{
		Play p = new Play();
		FloatingMolecule[] dust = p.Get<BackFactory>().GetComponentsInChildren<FloatingMolecule>();
		Assert.NotEmpty(dust);
		Vector3[] before = dust.Select(d => d.transform.localPosition).ToArray();
		Quaternion spin = p.Get<rotatingForever>().transform.localRotation;
		p.Run("wait 1");
		// After one second, every mote's local position must differ from its start. The comparison
		// uses Vector3's tolerant !=.
		Assert.All(dust.Select((d, i) => d.transform.localPosition != before[i]), Assert.True);
		Assert.NotEqual(spin.z, p.Get<rotatingForever>().transform.localRotation.z);
		p.Run("wait 60");
		// After 60 more seconds, each mote must still lie within its own maxX plus a 0.3 margin on
		// either side, so a mote that failed to wrap would break this.
		Assert.All(dust, d => Assert.InRange(d.transform.localPosition.x, -d.maxX - 0.3f, d.maxX + 0.3f));
		p.Run("press MenuControl levelHit 0 1");
		// Assert.Equal goes through Vector3.Equals and so through its tolerance. For a 1600 by 900
		// screen, the expected upper-left corner is (-8.89, 5, -2).
		Assert.Equal(new Vector3(-Screen.width * 5f / Screen.height, 5, -2), p.Get<AlignMenuBar>().upperLeft.transform.position);
	}
}
