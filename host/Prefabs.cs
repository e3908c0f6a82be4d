// The host's prefabs: every object that a script loads with Resources.Load, built in code as the
// project's prefab assets hold it — its components, tag, collider, field values, and the named
// children that the scripts find with FindChild. Art is blank.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Prefabs
{
	// One board cell is two thirds of a world unit.
	const float Cell = 0.667f;

	public static void Register()
	{
		Nuclei();
		Tiles();
		Filters();
		Walls();
		Electrons();
		Menus();
		Editor();
		Lessons();
		Bonus();
	}

	// Fills the empty public fields of every game component of g and its children (but the types
	// in skip), then registers g under path.
	static void Reg(string path, GameObject g, params Type[] skip)
	{
		foreach (MonoBehaviour b in g.GetComponentsInChildren<MonoBehaviour>())
			if (b.GetType().Assembly == typeof(Nucleus).Assembly && Array.IndexOf(skip, b.GetType()) < 0) Loader.Fill(b, null);
		Resources.Register(path, g);
	}

	static GameObject Root(string path, params Type[] components)
	{
		return Loader.Make(path.Substring(path.LastIndexOf('/') + 1), null, components);
	}

	static GameObject Kid(GameObject parent, string name, bool active, params Type[] components)
	{
		GameObject g = Loader.Make(name, parent.transform, components);
		g.SetActive(active);
		return g;
	}

	// A child that is a picture.
	static GameObject Pic(GameObject parent, string name, bool active = true)
	{
		return Kid(parent, name, active, typeof(SpriteRenderer));
	}

	static BoxCollider2D Box(GameObject g, float width, float height, bool trigger)
	{
		BoxCollider2D b = g.AddComponent<BoxCollider2D>();
		b.size = new Vector2(width, height);
		b.isTrigger = trigger;
		return b;
	}

	static CircleCollider2D Circle(GameObject g, float radius, bool trigger)
	{
		CircleCollider2D c = g.AddComponent<CircleCollider2D>();
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	// A board tile: its picture, its scripts, its tag, and a box of one cell (a trigger, solid, or
	// none when trigger is null).
	static GameObject Tile(string path, string tag, bool? trigger, params Type[] components)
	{
		GameObject g = Root(path, components);
		g.AddComponent<SpriteRenderer>();
		if (tag != null) g.tag = tag;
		if (trigger != null) Box(g, Cell, Cell, trigger.Value);
		return g;
	}

	// Tiles/Player and Tiles/Proton (codes 4-9).
	static void Nuclei()
	{
		Reg("Tiles/Player", Nucleus("Player", true));
		Reg("Tiles/Proton", Nucleus("Proton", false));
	}

	// A nucleus: the body that LevelDrawing and Molecule use (Nucleus, the player's WalkingAround or
	// an NPC's NPCWalking, a Rigidbody2D, one solid circle whose radius Nucleus.setSize sets), and
	// the children that Nucleus finds: its shells ElectronRings and MuonRings with ring1e…ring4ff,
	// NucleusImage/Hydrogen|Helium with their Red and Blue looks, the two spinning electrons, the
	// filter sparks, and "Nucleus", which carries PlayerNucleus or NPCNucleus.
	static GameObject Nucleus(string path, bool player)
	{
		GameObject g = Root(path, typeof(Nucleus), player ? typeof(WalkingAround) : typeof(NPCWalking), typeof(Rigidbody2D), typeof(CircleCollider2D));
		g.GetComponent<CircleCollider2D>().radius = 0.1f;
		Nucleus n = g.GetComponent<Nucleus>();
		n.electronShells = Shells(g, "ElectronRings");
		n.muonShells = Shells(g, "MuonRings");
		GameObject image = Kid(g, "NucleusImage", true);
		foreach (string element in new[] { "Hydrogen", "Helium" })
		{
			GameObject e = Pic(image, element, element == "Hydrogen");
			Pic(e, element + "Red", false);
			Pic(e, element + "Blue");
		}
		n.spinningEHolder1 = Spinner(g, "SpinningE1");
		n.spinningEHolder2 = Spinner(g, "SpinningE2");
		n.theFI = Kid(g, "FilterSparks", false, typeof(FilterIssue)).GetComponent<FilterIssue>();
		GameObject core = Kid(g, "Nucleus", true, player ? typeof(PlayerNucleus) : typeof(NPCNucleus));
		// PlayerNucleus takes the spikes' triggers on its own object.
		if (player) Circle(core, 0.1f, true);
		return g;
	}

	static GameObject Shells(GameObject nucleus, string name)
	{
		GameObject shells = Kid(nucleus, name, true);
		for (int layer = 1; layer <= 4; layer++)
			foreach (string fill in new[] { "e", "f", "ff" }) Pic(shells, "ring" + layer + fill, false);
		return shells;
	}

	static SpinningCode Spinner(GameObject nucleus, string name)
	{
		SpinningCode s = Kid(nucleus, name, false, typeof(SpinningCode)).GetComponent<SpinningCode>();
		s.innerE = Pic(s.gameObject, "innerE");
		return s;
	}

	// The other tiles of LevelDrawing.drawIndividualSpot.
	static void Tiles()
	{
		GameObject goal = Tile("Tiles/Goal", "Goal", true);
		Kid(goal, "Star", true, typeof(SpriteRenderer), typeof(goalWiggle));
		Kid(goal, "Shadow", true, typeof(SpriteRenderer), typeof(shadowWiggle));
		Reg("Tiles/Goal", goal);

		Reg("Tiles/Spikes", Tile("Tiles/Spikes", "Spikes", true));
		GameObject timed = Tile("Tiles/SpikesT", "Spikes", true, typeof(SpikeT));
		timed.GetComponent<SpikeT>().mySRGO = Pic(timed, "mySRGO");
		Reg("Tiles/SpikesT", timed);

		// Laser tokens: Tiles/Laser1 fires violet (strength 1), Tiles/Laser2 orange (strength 2).
		for (int strength = 1; strength <= 2; strength++)
		{
			GameObject token = Tile("Tiles/Laser" + strength, "Token", true, typeof(Laser));
			token.GetComponent<Laser>().strength = strength;
			Reg("Tiles/Laser" + strength, token);
		}
		GameObject button = Tile("Tiles/Laser1Button", "TokenButton", true, typeof(LaserButton));
		button.GetComponent<LaserButton>().strength = 1;
		Pic(button, "on", false);
		Pic(button, "off");
		Reg("Tiles/Laser1Button", button);

		GameObject sw = Tile("Tiles/SwitchATemp", "Switch", true, typeof(Switches));
		Switches s = sw.GetComponent<Switches>();
		s.onImage = Pic(sw, "onImage", false);
		s.medImage = Pic(sw, "medImage", false);
		s.offImage = Pic(sw, "offImage");
		Reg("Tiles/SwitchATemp", sw);

		// A gate wall (52) blocks while its layer (GameLoop.SwitchAOffLayer) is up; EdgeFinder makes
		// no collider for it.
		GameObject gate = Tile("Tiles/WallA", "Wall", false);
		Pic(gate, "WithBottom");
		Pic(gate, "WithoutBottom", false);
		Reg("Tiles/WallA", gate);

		// Guns (30-41, muon guns 130-141): ElectronGun.setIt sets direction, phase and muon share;
		// totalTime keeps its 2 s.
		foreach (string gun in new[] { "Tiles/ElectronGun", "Tiles/ElectronGunM" }) Reg(gun, Tile(gun, null, false, typeof(ElectronGun)));

		Reg("Tiles/NanoSpheresV", NanoSpheres("Tiles/NanoSpheresV", new Vector3(0, Cell, 0)));
		Reg("Tiles/NanoSpheresH", NanoSpheres("Tiles/NanoSpheresH", new Vector3(Cell, 0, 0)));

		// "Wall" is named for code 1, which drawIndividualSpot never draws (EdgeFinder makes walls).
		Reg("Wall", Tile("Wall", "Wall", null));

		// Codes 60-62 (FlamesT) and 142-157 (STM) have a branch in drawIndividualSpot but no prefab
		// name there, so nothing loads these two; they hold those scripts where their names belong.
		GameObject flames = Tile("Tiles/FlamesT", null, null, typeof(FlamesT));
		Pic(flames, "spikeOn", false);
		Pic(flames, "spikeMed", false);
		Reg("Tiles/FlamesT", flames);
		Reg("Tiles/STM", Tile("Tiles/STM", null, null, typeof(STM)));
	}

	// A nanosphere pair (10-15): the tile is the beam, a trigger tagged NanoSphere that gives a
	// passing nucleus the shot's energy while NanoSphere is on; Head1 (with the SliderJoint2D that
	// setIt anchors) and Head2 are solid spheres a cell either side, each with its three tokens;
	// nanoBeam holds the four beam colours.
	static GameObject NanoSpheres(string path, Vector3 axis)
	{
		GameObject g = Tile(path, "NanoSphere", null, typeof(NanoSphere), typeof(Spheres));
		Box(g, Cell + 2 * Math.Abs(axis.x), Cell + 2 * Math.Abs(axis.y), true);
		GameObject beam = Kid(g, "nanoBeam", true);
		foreach (string colour in new[] { "Violet", "Orange", "Red", "White" }) Pic(beam, "nanoBeam" + colour, colour == "White");
		for (int h = 1; h <= 2; h++)
		{
			GameObject head = Pic(g, "Head" + h);
			head.transform.localPosition = h == 1 ? axis : -axis;
			Circle(head, 0.2f, false);
			if (h == 1) head.AddComponent<SliderJoint2D>();
			foreach (string colour in new[] { "orange", "violet", "red" }) Pic(head, colour + "Token", false);
		}
		return g;
	}

	// The filter tiles (80-87) are pictures (EdgeFinder walls them in); the filter walls that
	// SpectrometerTracer stretches between a pair are triggers of one cell, scaled by the tracer,
	// tagged for Nucleus.OnTriggerStay2D: a MultipleWall bounces free nuclei, a SingleWall bonded
	// ones. Spectrometer shows its bars on while the player's size (1 free, 2 bonded) is the one it
	// bounces.
	static void Filters()
	{
		foreach (string kind in new[] { "Single", "Multiple" })
		{
			foreach (string dir in new[] { "Right", "Down", "Left", "Up" }) Reg("Filters/" + kind + dir, Root(kind + dir, typeof(SpriteRenderer)));
			GameObject wall = Root(kind + "WallCollider", typeof(Spectrometer));
			wall.tag = kind + "Wall";
			Box(wall, Cell, Cell, true);
			Spectrometer sp = wall.GetComponent<Spectrometer>();
			sp.myStyle = kind == "Single" ? 1 : 2;
			Color back = kind == "Single" ? new Color(0.88235295f, 0, 0.8235294f) : new Color(0, 1, 0);
			sp.onBack = back;
			sp.offBack = new Color(back.r, back.g, back.b, 0.25f);
			sp.onWhite = Color.white;
			sp.offWhite = new Color(1, 1, 1, 0.25f);
			Reg("Filters/" + kind + "WallCollider", wall);
		}
	}

	// The wall edges and floor pieces of LevelDrawing: drawing only.
	static void Walls()
	{
		foreach (string w in new[] { "Horiz1", "Horiz2", "Vert1", "Vert2", "Two1", "Two2", "One1", "One2", "Three1", "Three2", "Four1", "Four2", "X1", "X2" })
			Reg("Walls/" + w, Root(w, typeof(SpriteRenderer)));
		Reg("Walls/FloorSpot", Root("FloorSpot", typeof(tk2dClippedSprite)));
	}

	// Fired electrons and muons: pickups (a trigger tagged ElectronSpot) that Nucleus takes on
	// touch, with the two looks that setIt picks between.
	static void Electrons()
	{
		foreach (Type mover in new[] { typeof(ElectronMoving), typeof(ElectronMovingShrinking) })
		{
			string path = mover == typeof(ElectronMoving) ? "Electron" : "ElectronShrinking";
			GameObject e = Root(path, mover);
			e.tag = "ElectronSpot";
			Circle(e, 0.1f, true);
			Pic(e, "electronMoving");
			Pic(e, "muonMoving", false);
			Reg(path, e);
		}
	}

	// The level list's orb (a FloatingOrb, clicked through its colliders) and the bars between orbs.
	static void Menus()
	{
		GameObject orb = Root("MenuItems/Orb", typeof(FloatingOrb), typeof(BoxCollider));
		FloatingOrb fo = orb.GetComponent<FloatingOrb>();
		fo.myColl = orb.GetComponent<BoxCollider>();
		fo.myColl.size = new Vector3(100, 100, 1);
		fo.textGO = Kid(orb, "textGO", true, typeof(UISprite), typeof(BoxCollider));
		fo.textSprite = fo.textGO.GetComponent<UISprite>();
		fo.textColl = fo.textGO.GetComponent<BoxCollider>();
		fo.textColl.size = new Vector3(100, 40, 1);
		fo.highlightGO = Kid(orb, "highlightGO", false, typeof(UISprite), typeof(tk2dUISpriteAnimator));
		fo.trashButton = Kid(orb, "trashButton", false, typeof(UISprite));
		Reg("MenuItems/Orb", orb);

		// FloatingBeam reads its first two children's sprites; spot1 and spot2 come from setMe.
		GameObject bars = Root("MenuItems/Bars", typeof(FloatingBeam));
		Kid(bars, "Bar1", true, typeof(UISprite));
		Kid(bars, "Bar2", true, typeof(UISprite));
		Reg("MenuItems/Bars", bars, typeof(FloatingBeam));
	}

	// The god-mode palette button (clicked: OnMouseDown), the editor's tile and wall segment.
	static void Editor()
	{
		GameObject b = Root("EditButton2", typeof(EditButton), typeof(BoxCollider));
		b.GetComponent<BoxCollider>().size = new Vector3(2.4f, 1.4f, 1);
		Kid(b, "WhoText", true, typeof(TextMesh));
		Reg("EditButton2", b);
		Reg("LevelEditor/EditorTile", Root("LevelEditor/EditorTile", typeof(TileLabel)));
		Reg("LevelEditor/WallTest", Root("LevelEditor/WallTest", typeof(UISprite)));
	}

	// Lessons and the control instructions: the script (its OnMouseDown advances), the Instruction
	// through which it reaches the game loop, and a box over the whole screen to catch the tap.
	// Lesson5 is in no lesson list; it is registered so that its script has a home.
	static void Lessons()
	{
		Type[] lessons = { typeof(Lesson1), typeof(Lesson2), typeof(Lesson3), typeof(Lesson4), typeof(Lesson5), typeof(Lesson6), typeof(Lesson7),
			typeof(Lesson8), typeof(Lesson9), typeof(Lesson10), typeof(LessonViolet), typeof(LessonIonize), typeof(LessonOrange) };
		foreach (Type t in lessons) Reg("Lessons/" + t.Name, TapScreen("Lessons/" + t.Name, t));
		Reg("NormalControls", TapScreen("NormalControls", typeof(NormalCode)));
		Reg("StrangeControls", TapScreen("StrangeControls", typeof(StrangeCode)));
	}

	static GameObject TapScreen(string path, Type script)
	{
		GameObject g = Root(path, script, typeof(Instruction), typeof(BoxCollider));
		g.GetComponent<BoxCollider>().size = new Vector3(40, 30, 1);
		return g;
	}

	// Pieces made by scene scripts: background molecules, laser beams and pulses, wires, and the
	// pooled collider segment of Spheres.
	static void Bonus()
	{
		Reg("BonusUI/WeeMolecule", Root("BonusUI/WeeMolecule", typeof(SpriteRenderer), typeof(FloatingMolecule)));
		Reg("BonusUI/LessonLaserBeam", Root("BonusUI/LessonLaserBeam", typeof(SpriteRenderer), typeof(LessonLaserBeam)));
		foreach (string colour in new[] { "V", "O" }) Reg("BonusUI/SingleBeam" + colour, Root("SingleBeam" + colour, typeof(SingleBeam)));

		GameObject light = Root("BonusUI/SingleLaserBeam", typeof(singleLaserBeam));
		singleLaserBeam slb = light.GetComponent<singleLaserBeam>();
		slb.violetBeam = Pic(light, "violetBeam");
		slb.vBeam = slb.violetBeam.GetComponent<SpriteRenderer>();
		slb.orangeBeam = Pic(light, "orangeBeam");
		slb.oBeam = slb.orangeBeam.GetComponent<SpriteRenderer>();
		Reg("BonusUI/SingleLaserBeam", light);

		GameObject wire = Root("WireBase", typeof(Wire));
		Wire w = wire.GetComponent<Wire>();
		w.backWire = Pic(wire, "backWire");
		w.frontWire = Pic(wire, "frontWire");
		w.mySR = w.frontWire.GetComponent<SpriteRenderer>();
		Reg("WireBase", wire);

		// Spheres.setACollider scales it along x to the segment's length.
		GameObject segment = Root("SphereCollider");
		Box(segment, 1, 0.1f, true);
		Reg("SphereCollider", segment);
	}
}
