using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Electrons, bonds, lasers, filters and switches (jobs 11-15), then the rules they rest on.
public class ParticleTests
{
	// Opens one of your levels: PhysicsTests.Level's border, player at cell 143 and goal, with
	// the given tiles (cell index, code).
	static Play Open(Play p, params int[] extra)
	{
		p.Get<LevelDrawing>().lm.putLevelMadeText(0, PhysicsTests.Level(extra), false);
		p.Run("press MenuControl levelHit 100 0");
		return p;
	}

	[Fact]
	public void GunsFireNucleiCatchAndWallsTake()
	{
		// A gun fires left at the player; a muon gun fires up at a wall two cells away.
		Play p = Open(new Play(), 148, 32, 210, 131, 250, 1);
		GameLoop gl = p.Get<GameLoop>();
		ElectronGun[] guns = gl.ld.gameObject.GetComponentsInChildren<ElectronGun>();
		Assert.Equal(new[] { 0f, 0.5f }, guns.Select(g => g.percentMuon).OrderBy(m => m));
		p.Run("wait 1.5");
		Assert.Single(gl.eArray);
		Nucleus player = p.Player();
		Assert.Equal(0, player.electronCount);
		p.Run("wait 2.5");
		Assert.Equal(1, player.electronCount);
		Assert.True(player.electronShells.transform.FindChild("ring1f").gameObject.activeSelf);
		Assert.True(gl.theMeter.line1.activeSelf);
	}

	[Fact]
	public void AShotPassingABareNucleusBendsIntoIt()
	{
		// The gun fires left along the row above the player.
		Play p = Open(new Play(), 170, 32);
		p.Run("wait 7");
		Assert.Equal(1, p.Player().electronCount);
	}

	[Fact]
	public void NucleiBondShowThePullBreakAndFuse()
	{
		Play p = Open(new Play(), 143, 5, 145, 6);
		GameLoop gl = p.Get<GameLoop>();
		p.Run("wait 0.1");
		Assert.True(gl.theAttractor.gameObject.activeSelf);
		Assert.True(gl.theAttractor.p.startColor.g > gl.theAttractor.p.startColor.r);
		p.Run("wait 1");
		Assert.NotNull(p.Player().boundTo);
		Assert.Contains("sound: moleculeDestroyedSound", p.Run("hold left;wait 1;release left"));

		// A muon shared with a bare proton pulls the two into one helium nucleus.
		Open(p, 145, 8);
		p.Run("press Nucleus addMuon;wait 2");
		Nucleus helium = Assert.Single(gl.nArray);
		Assert.True(helium.isPlayer);
		Assert.Equal(2, helium.protonCount);
		Assert.Equal(1, helium.muonCount);

		// Out of bonding reach, a lifted player electron beside a settled one pulls on the
		// weaker curve.
		Open(p, 143, 5, 146, 9);
		p.Run("wait 0.1");
		p.Player().addEnergy(10);
		p.Run("wait 0.1");
		gl.nArray.ForEach(n => n.theRB.velocity = Vector2.zero);
		typeof(GameLoop).GetMethod("FixedUpdate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gl, null);
		Assert.InRange(gl.nArray[1].theRB.velocity.x, -0.3f, -0.15f);
	}

	[Fact]
	public void LaserShotsLiftElectronsShowBeamsAndNanospheresTakeThem()
	{
		// A violet then an orange token.
		Play p = Open(new Play(), 143, 5, 146, 22, 147, 23);
		p.Run("hold right;wait 1");
		Assert.Equal(new float[] { 0, 0, 1, 0, 0 }, p.Player().electronStates);
		Assert.Equal(2, Runner.Live<SingleBeam>().Count());
		Assert.Contains(Runner.Live<singleLaserBeam>(), b => b.violetBeam.activeSelf);
		Assert.Contains(Runner.Live<singleLaserBeam>(), b => b.orangeBeam.activeSelf);

		// The laser button's shot goes to the nanosphere, whose beam gives it to the player.
		Open(p, 143, 5, 144, 90, 146, 11);
		NanoSphere sphere = p.Get<GameLoop>().sphereArray[0];
		p.Run("hold right;wait 0.3");
		Assert.True(sphere.isOn);
		Assert.Equal(1, p.Player().electronStates[0]);
		p.Run("wait 0.7");
		Assert.True(sphere.impotent);
		Assert.Equal(1, p.Player().electronStates[1]);
	}

	[Fact]
	public void SingleFiltersBounceBondedNucleiAndMultipleFiltersFreeOnes()
	{
		// A single filter wall across column 8, a multiple one across column 12.
		int[] filters = { 248, 81, 48, 83, 252, 85, 52, 87 };
		Play p = Open(new Play(), filters);
		p.Run("hold right;wait 3");
		Assert.InRange(Runner.CellOf(p.Player().transform.position).x, 8.5f, 11.5f);

		Open(p, filters.Concat(new[] { 143, 5, 145, 8 }).ToArray());
		p.Run("wait 0.2;hold right;wait 3");
		Assert.NotNull(p.Player().boundTo);
		Assert.InRange(Runner.CellOf(p.Player().transform.position).x, 5.5f, 7.5f);
	}

	[Fact]
	public void AHeldSwitchOpensTheGateAndLightsItsWire()
	{
		// Two switches of one group (cells 46 and 146) and a gate across column 10.
		int[] gate = { 130, 52, 150, 52, 170, 52 };
		Play p = Open(new Play(), gate.Concat(new[] { 46, 51, 146, 51 }).ToArray());
		GameLoop gl = p.Get<GameLoop>();
		Wire wire = gl.ld.wt.allTheWires.First(w => w.parentButton == 1);
		p.Run("hold right;wait 0.9");
		Assert.True(gl.sArray[1].isOn);
		Assert.Equal(wire.medColor, wire.mySR.color);
		p.Run("wait 2");
		Assert.False(gl.sArray[1].isOn);
		Assert.Equal(wire.offColor, wire.mySR.color);
		Assert.True(gl.SwitchAOffLayer.activeSelf);
		Assert.InRange(Runner.CellOf(p.Player().transform.position).x, 8, 9.5f);

		// A group of one switch is complete as soon as it is held, and stays on.
		Open(p, gate.Concat(new[] { 146, 51 }).ToArray());
		p.Run("hold right;wait 3");
		Assert.False(gl.SwitchAOffLayer.activeSelf);
		Assert.True(gl.sArray[0].isOn && gl.sArray[0].permHit);
		Assert.True(gl.ld.wt.allTheWires.All(w => w.mySR.color.Equals(w.onColor)));
		Assert.True(Runner.CellOf(p.Player().transform.position).x > 11);
	}

	// The rules, on the protons of an opened level, by cell; no frame runs after it opens.
	static Nucleus[] Nuclei(Play p, params int[] extra) { return Open(p, extra).Get<GameLoop>().nArray.Where(n => !n.isPlayer).ToArray(); }

	[Fact]
	public void ElectronsAndMuonsNeverOutnumberTheProtons()
	{
		Nucleus[] n = Nuclei(new Play(), 43, 8, 243, 8);
		n[0].addElectron();
		n[0].addElectron();
		n[0].addMuon();
		Assert.Equal(new[] { 1f, 0f }, new[] { n[0].electronCount, n[0].muonCount });
		n[1].addMuon();
		n[1].addElectron();
		Assert.Equal(new[] { 0f, 1f }, new[] { n[1].electronCount, n[1].muonCount });
	}

	[Fact]
	public void LaserEnergyLiftsOneStateAtATimeElseRemovesTheElectron()
	{
		Nucleus n = Nuclei(new Play(), 43, 9)[0];
		n.addEnergy(10);
		Assert.Equal(new float[] { 0, 1, 0, 0, 0 }, n.electronStates);
		n.addEnergy(2);
		Assert.Equal(new float[] { 0, 0, 1, 0, 0 }, n.electronStates);
		n.addEnergy(0.5f);
		Assert.Equal(new float[] { 0, 0, 0, 1, 0 }, n.electronStates);
		n.addEnergy(10);
		Assert.Equal(0, n.electronCount);
		Assert.Equal(new float[5], n.electronStates);
	}

	[Fact]
	public void BindingNeedsTwoFreeNonHeliumNucleiAndOneToAllProtonsParticles()
	{
		Play p = new Play();
		// Bare, with an electron, bare, with an electron, …; each pair is put side by side.
		Nucleus[] n = Nuclei(p, 41, 8, 47, 9, 53, 8, 241, 9, 247, 8, 253, 9);
		MethodInfo tryBinding = typeof(GameLoop).GetMethod("tryBinding", BindingFlags.NonPublic | BindingFlags.Instance);
		System.Func<Nucleus, Nucleus, bool> bonds = (a, b) =>
		{
			b.myPos = a.myPos + new Vector2(1, 0);
			tryBinding.Invoke(p.Get<GameLoop>(), new object[] { a, b });
			return a.boundTo != null;
		};
		Assert.False(bonds(n[0], n[2]));
		Assert.True(bonds(n[0], n[1]));
		Assert.False(bonds(n[3], n[0]));
		n[2].protonCount = 2;
		Assert.False(bonds(n[2], n[3]));
		n[4].wasBoundTo = n[5];
		n[4].waitToBond = 5;
		Assert.False(bonds(n[4], n[5]));
		n[3].electronCount = 2;
		Assert.False(bonds(n[3], n[5]));
	}

	[Fact]
	public void AMoleculeSharesItsElectronsAndHandsThemBackInTurn()
	{
		Nucleus[] n = Nuclei(new Play(), 47, 9, 247, 7);
		Nucleus free = n[0], red = n[1];
		red.myPos = free.myPos + new Vector2(1, 0);
		Molecule m = (Molecule)ScriptableObject.CreateInstance("Molecule");
		m.Init(free, red);
		Assert.Equal(2, m.electronCount);
		Assert.Equal(new[] { 1f, 1f }, new[] { free.electronCount, red.electronCount });
		m.addElectron();
		m.addEnergy(10);
		Assert.Equal(new[] { 1f, 1f }, new[] { free.electronCount, red.electronCount });
		m.addEnergy(10);
		m.destroyIt();
		Assert.True(free.isBoundToNull && red.isBoundToNull);
		Assert.Equal(new float[] { 1, 0, 0, 0, 0 }, red.electronStates);
		Assert.Equal(new float[] { 0, 1, 0, 0, 0 }, free.electronStates);

		// Taking an electron off a molecule leaves each member half of what is left.
		m.Init(free, red);
		free.removeElectron();
		Assert.Equal(new[] { 1f, 0.5f, 0.5f }, new[] { m.electronCount, free.electronCount, red.electronCount });

		// A third electron lifted by a shot still leaves in the burst.
		m.UpdateYeah();
		m.addElectron();
		m.UpdateYeah();
		m.addElectron();
		m.addEnergy(2);
		m.destroyIt();
		Assert.Equal(2, free.electronCount + red.electronCount);
	}

	[Fact]
	public void ForcesEndPastThreeAndAHalf()
	{
		GameLoop gl = new Play().Get<GameLoop>();
		MethodInfo findForce = typeof(GameLoop).GetMethod("findForce", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(float), typeof(float), typeof(float) }, null);
		System.Func<float, float, float> force = (which, d2) => (float)findForce.Invoke(gl, new object[] { which, d2, 1f });
		foreach (float which in new[] { 0f, 1f, 2f, 3f })
		{
			Assert.NotEqual(0, force(which, 12.25f));
			Assert.Equal(0, force(which, 12.26f));
		}
	}
}
