// The host's scene: one object per scene component, named after its class, placed where its screen
// is, with its public fields filled as the Unity scene holds them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Scene
{
	// Each scene component, and the object path it sits under ("" for the root).
	static readonly string[,] layout = {
		{ "Camera", "" }, { "tk2dUIManager", "" }, { "AudioController", "" }, { "RequestParameters", "" },
		{ "MenuControl", "" }, { "GameLoop", "" }, { "LevelDrawing", "" }, { "WireTracer", "" }, { "SpectrometerTracer", "" },
		{ "EditorControl", "" }, { "ShareScreen", "" }, { "LoadScreen", "" }, { "ServerControl", "" },
		{ "OrbController", "MenuControl/maxMenu" }, { "MinMaker", "MenuControl/minMenu" }, { "TrashControl", "MenuControl/minMenu/MinMaker" },
		{ "WonScreen", "MenuControl/wonMenu" }, { "LevelMenuC", "MenuControl/levelMenu" }, { "LevelMenuC", "GameLoop/levelMenuPieces" },
		{ "UnlockedScreen", "" }, { "UnlockedScreen", "" }, { "UnlockedScreen", "ShareScreen" },
		{ "BackFactory", "" }, { "MeterControl", "GameLoop/levelMenuPieces" }, { "AttractorIssue+ParticleSystem", "" }, { "FingerDrag", "" },
		{ "ExplodingDeath", "" }, { "ExplodingDeath", "" }, { "TouchWalls", "" }, { "BeamControl", "" }, { "ThePulse", "" },
		{ "AlignMenuBar", "MenuControl/innerMenu" }, { "ScrollViewTweeker", "ShareScreen" }, { "spinnerTime", "ServerControl/loadingScreen" },
		{ "MoleculeFake", "MenuControl/titleMenu" }, { "CharacterApproach", "MenuControl/titleMenu" }, { "rotatingForever", "MenuControl/titleMenu" },
		{ "mouseVsFinger", "MenuControl/titleMenu" }, { "LevelButton", "MenuControl/minMenu" }, { "FakeLevel", "ServerControl" },
	};

	// The tile codes of the editor's palette, one TileButton each.
	static readonly int[] palette = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 22, 23, 30, 31, 32, 33, 130, 131, 132, 133, 51, 52, 70, 71, 72, 80, 81, 82, 83, 84, 85, 86, 87, 90 };

	// The sprite names that EditorControl.drawWithSprite gives real tiles.
	static readonly string[] atlas = { "goal", "spike", "player0", "player1", "proton0", "proton1", "proton0M", "proton1M", "nanoSmall", "nanoMed", "nanoBig",
		"laserV", "laserO", "gunDown", "mGunDown", "switch", "wallA", "spikeOff", "spikeMed", "spikeOn", "filter1r", "filter1d", "filter1l", "filter1u",
		"filter2r", "filter2d", "filter2l", "filter2u", "switchV" };

	public readonly List<Component> made = new List<Component>();

	public T Get<T>(int k = 0) where T : Component { return made.OfType<T>().ElementAt(k); }

	static Type TypeOf(string name)
	{
		return typeof(GameLoop).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name) ?? typeof(UIWidget).Assembly.GetType(name);
	}

	// Builds the scene; the first frame then starts it (MenuControl.Start).
	public static Scene Load(string url, bool god)
	{
		Engine.Reset();
		Application.absoluteURL = url ?? string.Empty;
		Prefabs.Register();
		// The project's layer matrix: bonded nuclei (layer 14, set by Molecule) pass through each other.
		Physics2D.IgnoreLayerCollision(14, 14);
		Scene s = new Scene();
		for (int i = 0; i < layout.GetLength(0); i++)
		{
			Type[] ts = layout[i, 0].Split('+').Select(TypeOf).ToArray();
			s.made.Add(Loader.Make(ts[0] == typeof(Camera) ? "Main Camera" : ts[0].Name, null, ts).GetComponent(ts[0]));
		}
		foreach (int code in palette)
		{
			TileButton b = Loader.Make("TileButton" + code, null, typeof(TileButton)).GetComponent<TileButton>();
			b.whatAmINow = code;
			s.made.Add(b);
		}
		s.Get<Camera>().transform.position = new Vector3(0, 0, -10);
		TouchWalls tw = s.Get<TouchWalls>();
		tw.p0 = Loader.Make("p0", tw.transform, typeof(ParticleSystem));
		tw.p1 = Loader.Make("p1", tw.transform, typeof(ParticleSystem));
		s.made.Add(tw.p0.AddComponent<QuickParticle>());
		s.made.Add(tw.p1.AddComponent<QuickParticle>());
		OrbController oc = s.Get<OrbController>();
		for (int i = 0; i < 8; i++) s.made.Add(Loader.Make("FloatingOrb" + i, null, typeof(FloatingOrb)).GetComponent<FloatingOrb>());
		foreach (Component c in s.made.ToArray()) if (c is MonoBehaviour) Loader.Fill(c, s.Find);
		for (int i = 0; i < layout.GetLength(0); i++)
			if (layout[i, 1] != string.Empty) s.made[i].transform.parent = s.Path(layout[i, 1]);
		foreach (FloatingOrb orb in s.made.OfType<FloatingOrb>()) orb.transform.parent = oc.transform;
		EditorControl ec = s.Get<EditorControl>();
		foreach (TileButton b in s.made.OfType<TileButton>()) b.transform.parent = ec.transform;
		s.Wire(god);
		return s;
	}

	Component Find(Type t, int k)
	{
		List<Component> all = made.Where(c => t.IsInstanceOfType(c)).ToList();
		return all.Count == 0 ? null : all[Math.Min(k, all.Count - 1)];
	}

	Transform Path(string path)
	{
		string[] parts = path.Split('/');
		Transform t = made.First(c => c.gameObject.name == parts[0]).transform;
		for (int i = 1; i < parts.Length; i++) t = t.FindChild(parts[i]);
		return t;
	}

	// What the scene holds beyond the loader's rule: round orbs that belong to no level list, the level's
	// title, hint and buttons among its menu pieces on the inner menu, the game loop inactive until a level, the bars
	// shared between screens, the text inputs' change listeners, the editor's atlas, the settings.
	void Wire(bool god)
	{
		MenuControl mc = Get<MenuControl>();
		EditorControl ec = Get<EditorControl>();
		ShareScreen ss = Get<ShareScreen>();
		LoadScreen ls = Get<LoadScreen>();
		ScrollViewTweeker svt = Get<ScrollViewTweeker>();
		mc.godMode = god;
		foreach (FloatingOrb orb in made.OfType<FloatingOrb>()) orb.mm = null;
		GameLoop gl = Get<GameLoop>();
		foreach (Component c in new Component[] { gl.titleText, gl.hintText, gl.nextButton, gl.nextSprite, gl.prevButton, gl.prevSprite })
			c.transform.parent = gl.levelMenuPieces.transform;
		gl.levelMenuPieces.transform.parent = mc.innerMenu.transform;
		gl.EditScreen.SetActive(false);
		gl.gameObject.SetActive(false);
		MoleculeFake mf = Get<MoleculeFake>();
		Loader.Make("proton1", mf.transform);
		Loader.Make("proton2", mf.transform);
		ec.invalidBar = mc.invalidScreen;
		ss.copyBar = Get<UnlockedScreen>(2);
		foreach (string name in atlas) ec.theAtlas.spriteList.Add(new UISpriteData(name));
		ec.titleInput.onChange.Add(() => ec.titleChanged(ec.titleInput.value));
		ec.hintInput.onChange.Add(() => ec.hintChanged(ec.hintInput.value));
		ss.bitlyInput.onChange.Add(ss.editLink);
		ss.theCurrentInput.onChange.Add(ss.editLong);
		ss.theCurrentInput.onChange.Add(() => ss.loadTextEdited(ss.theCurrentInput.value));
		ls.input.onChange.Add(ls.inputChanged);
		svt.theInput.onChange.Add(svt.onChanged);
	}
}
