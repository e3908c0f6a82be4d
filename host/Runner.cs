// The host's command runner: reads the player's commands, runs the frames, prints the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reads player commands line by line, turns each into simulated input, a reflected method call or
/// a run of engine frames, and prints a text picture of what is on screen. It is built on a Scene
/// that has already been loaded, and the engine's own printing is sent to the same writer, so logs
/// and screen dumps come out interleaved in command order. Most commands that change something end
/// with one Engine.Frame, so the effect is visible to the next command. Show reads the scene's
/// MenuControl and GameLoop and lists active screens, lessons, the board, nuclei, inputs, orbs,
/// labels and the clipboard.
/// </summary>
public class Runner
{
	readonly Scene scene;
	readonly TextWriter output;

	// Board characters by tile code: walls, goal, spikes, player, protons, nanospheres, lasers,
	// guns, switch and gates, timed spikes, filters, laser button.
	static readonly Dictionary<int, char> board = new Dictionary<int, char> {
		{ 0, '.' }, { 1, '#' }, { 2, 'G' }, { 3, '^' }, { 4, 'P' }, { 5, 'P' }, { 22, 'V' }, { 23, 'O' }, { 51, 'S' }, { 52, '=' }, { 90, 'B' } };

	public Runner(Scene scene, TextWriter output)
	{
		this.scene = scene;
		this.output = output;
		// Engine messages go to the same writer as Show, so they appear where the commands caused
		// them.
		Engine.Print = output.WriteLine;
	}

	static char Cell(int code)
	{
		char c;
		// The table is checked before the ranges, so codes 4 and 5 both give 'P'. After that, for
		// example, 31 gives 'e', 131 gives 'm', and a code in no range, such as 60, gives '?'.
		if (board.TryGetValue(code, out c)) return c;
		if (code >= 6 && code <= 9) return 'o';
		if (code >= 10 && code <= 15) return 'n';
		if (code >= 30 && code <= 41) return 'e';
		if (code >= 130 && code <= 141) return 'm';
		if (code >= 70 && code <= 72) return 't';
		if (code >= 80 && code <= 87) return 'f';
		return '?';
	}

	void Frames(float seconds)
	{
		// At a target rate of 60, "wait 0.5" runs 30 frames. A wait short enough to round to zero
		// still runs one frame.
		int n = Math.Max(1, (int)Math.Round(seconds * Application.targetFrameRate));
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	// The components of type T on active objects, in the order made.
	public static IEnumerable<T> Live<T>() where T : class
	{
		// Only objects active in the hierarchy count, so components on hidden screens are skipped.
		return Engine.Scene.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>());
	}

	// A board position as (column, row), the centre of a cell giving whole numbers.
	public static Vector2 CellOf(Vector3 p)
	{
		// A cell is two thirds of a unit, hence the factor 1.5. A point one third of a unit past
		// kMinXBoard gives 1/3 * 1.5 - 0.5 = 0, which is column 0.
		return new Vector2((p.x - Constants.kMinXBoard) * 1.5f - 0.5f, (p.y - Constants.kMinYBoard) * 1.5f - 0.5f);
	}

	// OBJ is Type or Type#N: the N-th active component of that type, in the order made.
	public static Component Find(string obj)
	{
		string[] parts = obj.Split('#');
		// The name must match the component's exact class, not a base class. An index past the
		// last match gives null.
		int n = parts.Length > 1 ? int.Parse(parts[1]) : 0;
		return Live<Component>()
			.Where(c => c.GetType().Name == parts[0]).Skip(n).FirstOrDefault();
	}

	static object Arg(string a, Type t)
	{
		if (t == typeof(int)) return int.Parse(a);
		if (t == typeof(float)) return float.Parse(a);
		if (t == typeof(bool)) return bool.Parse(a);
		// Any other parameter type receives the word as a string. Because the line is split on
		// whitespace, that string cannot contain spaces.
		return a.Trim('"');
	}

	public void Press(string obj, string method, string[] args)
	{
		Component c = Find(obj);
		if (c == null) { output.WriteLine("no active " + obj); return; }
		MethodInfo m = null;
		// DeclaredOnly keeps each step to a single class while the loop climbs base types, so
		// private methods of base classes are found too. The first method with the right name and
		// argument count wins.
		for (Type t = c.GetType(); t != null && m == null; t = t.BaseType)
			m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
		if (m == null) { output.WriteLine("no method " + method + " on " + obj); return; }
		ParameterInfo[] ps = m.GetParameters();
		// Only exceptions thrown by the invoked method are logged, and the frame below still runs
		// after them.
		try { m.Invoke(c, ps.Select((p, i) => Arg(args[i], p.ParameterType)).ToArray()); }
		catch (TargetInvocationException e) { Engine.LogException(e.InnerException); }
		Engine.Frame();
	}

	// Runs one command line; false once it says quit.
	public bool Run(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # are skipped without running a frame.
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		switch (words[0])
		{
			case "wait": Frames(float.Parse(words[1])); break;
			case "press": Press(words[1], words[2], words.Skip(3).ToArray()); break;
			case "type":
				{
					Component c = Find(words[1]);
					// words[2] names a public field on the found component that must hold a
					// UIInput. The rest of the line is rejoined with single spaces, and a literal
					// \n becomes a newline.
					UIInput input = (UIInput)c.GetType().GetField(words[2]).GetValue(c);
					input.value = string.Join(" ", words.Skip(3)).Replace("\\n", "\n");
					Engine.Frame();
					break;
				}
			// The key is held for exactly one frame. hold and release instead keep the key state
			// across later waits.
			case "key": Input.PressKey(words[1]); Engine.Frame(); Input.ReleaseKey(words[1]); break;
			case "hold": Input.PressKey(words[1]); break;
			case "release": Input.ReleaseKey(words[1]); break;
			// This only moves the pointer; no frame runs until a later command.
			case "mouse": Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0); break;
			case "down":
				Input.SetMouseButton(true);
				GameLoop gl = scene.Get<GameLoop>();
				// touchCaught is called directly, and only while the pointer is over no 2D
				// collider, the game loop is active and playing, and at least one nucleus exists.
				if (!Physics2D.AnyColliderUnderPointer() && gl.gameObject.activeInHierarchy && gl.playing && gl.nArray.Count > 0) gl.touchCaught();
				Engine.Frame();
				break;
			case "up": Input.SetMouseButton(false); Engine.Frame(); break;
			case "show": Show(); break;
			case "quit": return false;
			default: output.WriteLine("unknown command: " + words[0]); break;
		}
		return true;
	}

	public void RunAll(TextReader input)
	{
		string line;
		// Stops at the end of input or at the first quit.
		while ((line = input.ReadLine()) != null && Run(line)) { }
	}

	void Board(int[] cells)
	{
		// Rows are printed from the top down, so row 0 ends up at the bottom. Cells are stored row
		// by row, at row * kWidth + col.
		for (int row = Constants.kHeight - 1; row >= 0; row--) output.WriteLine("  " + new string(Enumerable.Range(0, Constants.kWidth).Select(col => Cell(cells[row * Constants.kWidth + col])).ToArray()));
	}

	public void Show()
	{
		MenuControl mc = scene.Get<MenuControl>();
		GameLoop gl = scene.Get<GameLoop>();
		var screens = new (string, GameObject)[] { ("title", mc.titleMenu), ("about", mc.aboutMenu), ("max", mc.maxMenu), ("min", mc.minMenu),
			("level", mc.levelMenu), ("levelW", mc.levelMenuW), ("inner", mc.innerMenu), ("won", mc.wonMenu), ("popup", mc.popUpScreen),
			("editor", mc.editorScreen.gameObject), ("share", mc.shareScreen.gameObject), ("load", mc.loadScreen.gameObject),
			("server", mc.sc.gameObject), ("controls", gl.controlPicker), ("unlocked", mc.unlockedScreen.gameObject),
			("invalid", mc.invalidScreen.gameObject), ("copied", mc.shareScreen.copyBar.gameObject), ("palette", gl.EditScreen),
			("serverError", mc.sc.errorScreen), ("serverLoading", mc.sc.loadingScreen) };
		// Only screens that are active in the hierarchy are named.
		output.WriteLine("screens: " + string.Join(" ", screens.Where(s => s.Item2.activeInHierarchy).Select(s => s.Item1)));
		foreach (Instruction i in Live<Instruction>())
			output.WriteLine("lesson: " + i.gameObject.name.Replace("(Clone)", string.Empty));
		// The board is printed only when the level data has exactly one entry per cell and there
		// are nuclei or a lesson is running.
		if (gl.gameObject.activeInHierarchy && gl.ld.currentInfo != null && gl.ld.currentInfo.Length == Constants.kWidth * Constants.kHeight && (gl.nArray.Count > 0 || gl.instructionsActive))
		{
			output.WriteLine("level: round " + gl.catNow + " number " + gl.levelNow + (gl.instructionsActive ? " (lesson)" : string.Empty));
			output.WriteLine("title: " + gl.titleText.text);
			output.WriteLine("hint: " + gl.hintText.text.Replace("\n", " / "));
			if (gl.hintHolder.gameObject.activeInHierarchy) output.WriteLine("hint picture: " + gl.hintHolder.sprite);
			if (gl.pathEnd.activeInHierarchy) output.WriteLine(string.Format("path marker: ({0:F1}, {1:F1})", gl.pathEnd.transform.position.x, gl.pathEnd.transform.position.y));
			if (gl.theMeter.gameObject.activeInHierarchy) output.WriteLine("meter:" + (gl.theMeter.pPresent ? " violet" : string.Empty) + (gl.theMeter.oPresent ? " orange" : string.Empty));
			Board(gl.ld.currentInfo);
			foreach (Nucleus n in gl.nArray.Where(n => n != null))
			{
				// A fractional cell means the nucleus sits between cells.
				Vector2 cell = CellOf(n.transform.position);
				output.WriteLine(string.Format("{0}: cell ({1:F1}, {2:F1}) protons {3} electrons {4} muons {5}{6}", n.isPlayer ? "player" : "nucleus",
					cell.x, cell.y, n.protonCount, n.electronCount, n.muonCount, n.boundTo != null ? " bonded" : string.Empty));
			}
		}
		if (mc.editorScreen.gameObject.activeInHierarchy) Board(mc.editorScreen.getMap());
		foreach (UIInput i in Live<UIInput>()) output.WriteLine("input " + i.gameObject.name + ": " + i.value.Replace("\n", " / "));
		foreach (FloatingOrb o in Live<FloatingOrb>())
			output.WriteLine(("orb " + o.myVal + ": " + o.orbSprite.spriteName + (o.frontSprite.gameObject.activeInHierarchy ? " " + o.frontSprite.spriteName : string.Empty)
				+ (o.textText.gameObject.activeInHierarchy ? " " + o.textText.text : string.Empty)).TrimEnd() + (o.myColl.enabled ? string.Empty : " (dimmed)"));
		// ToList takes a snapshot of the active objects before their components are read.
		foreach (GameObject g in Engine.Scene.Where(g => g.activeInHierarchy).ToList())
		{
			UILabel l = g.GetComponent<UILabel>();
			// Labels inside orbs are skipped because the orb lines above already print them.
			if (l != null && l.enabled && !string.IsNullOrEmpty(l.text) && g.GetComponentInParent<FloatingOrb>() == null) output.WriteLine("label " + g.name + ": " + l.text.Replace("\n", " / "));
			TextMesh t = g.GetComponent<TextMesh>();
			if (t != null && !string.IsNullOrEmpty(t.text)) output.WriteLine("text " + g.name + ": " + t.text.Replace("\n", " / "));
		}
		if (TextEditor.clipboard != string.Empty) output.WriteLine("clipboard: " + TextEditor.clipboard);
	}
}
