/*
 * xUnit checks of the scripts, each driving the play or results scene through Program. A test
 * moves the Player, sets keys or calls a script's method, runs frames, then reads component fields
 * or active flags. Part, Child and Rescued fetch a component, a named child and the live
 * controller's rescue array, which tests also write to set up a case. Where a script needs a press
 * and a later release, the key changes are spread over frames by hand.
 */
using UnityEngine;
using Xunit;

// One class: the stand-in engine's state is static, so the tests run one after another. Each starts in the play
// scene of example/, its reset (1.6 s) done and the Player at (50, 60, 0).
public class ScriptTests
{
	public ScriptTests()
	{
		Program.BuildPlayScene();
		Program.Run(1.6f);
	}

	static T Part<T>(GameObject owner) where T : Component => (T)owner.GetComponent(typeof(T));

	static GameObject Child(GameObject parent, string name) => parent.transform.Find(name).gameObject;

	/// <summary>
	/// Returns the array itself, so writes through it change the controller's state.
	/// </summary>
	static bool[] Rescued() => Part<animal_resq>(GameObject.FindWithTag("GameController")).animal;

	/// <summary>
	/// One frame follows the jump, so the trigger Enter or Exit for the new spot fires at once.
	/// </summary>
	static void MovePlayer(float z)
	{
		Program.player.transform.position = new Vector3(50, 60, z);
		Program.Frame();
	}

	[Fact]
	public void ControllerSurvivesSceneLoadAndItsCopyIsDestroyed()
	{
		GameObject first = GameObject.FindWithTag("GameController");
		Rescued()[4] = true;
		Program.LoadResults();
		// One frame after the load is enough for the copy to be gone.
		Program.Frame();
		Assert.Single(Object.FindObjectsOfType(typeof(animal_resq)));
		Assert.Same(first, GameObject.FindWithTag("GameController"));
		Assert.Equal("GameController", first.name);
		Assert.True(Rescued()[4]);
	}

	[Fact]
	public void ResetClearsEveryFlagAndWritesTheNumber()
	{
		// Rebuilding starts the reset over; flags set after its first frame must all be cleared
		// once it ends.
		Program.BuildPlayScene();
		Program.Frame();
		bool[] flags = Rescued();
		// Slot 0 is cleared in the first frame.
		System.Array.Fill(flags, true, 1, 14);
		Program.Run(1.6f);
		Assert.All(flags, Assert.False);
		Assert.Equal(904800, Part<animal_num>(GameObject.FindWithTag("GameController")).number);
	}

	[Fact]
	public void CageRescuesOnReleaseOfReturnAndOnlyForThePlayer()
	{
		GameObject cage = GameObject.Find("CageTrap");
		// The cage goes by the name: a Sparrow tapping Return rescues nothing and leaves Cage2 on.
		Program.player.name = "Sparrow";
		Program.FlyTo(50, 60, 30);
		Program.Tap(KeyCode.Return);
		Assert.False(Rescued()[1]);
		Assert.True(Child(cage, "Cage2").activeSelf);
		Program.player.name = "Player";
		// A held Return alone does not rescue; the rescue comes after the release.
		Input.SetKey(KeyCode.Return, true);
		Program.Frame();
		Assert.False(Rescued()[1]);
		Input.SetKey(KeyCode.Return, false);
		// Return is let go in a frame with no physics step: the next step still rescues.
		Input.NextFrame();
		Program.Frame();
		Assert.True(Rescued()[1]);
		Assert.False(Child(cage, "Cage2").activeSelf);
		Assert.True(Child(cage, "Cage3").activeSelf);
		Assert.False(Child(cage, "animal[1]").activeSelf);
		Assert.True(Child(Program.player, "AnimalParticle").activeSelf);
	}

	[Fact]
	public void TrapRescuesOnlyWhileStayFlagIsOff()
	{
		GameObject net = Child(GameObject.Find("NetTrap"), "net01");
		torigger_test trigger = Part<torigger_test>(net);
		ParticleEmitter feathers = Part<ParticleEmitter>(Child(net, "FeatherParticle"));
		AudioSource sound = Part<AudioSource>(net);
		// Entering with the stay flag off sets both emissions to 10 and starts the sound.
		MovePlayer(60);
		Assert.Equal((10f, 10f, true), (feathers.minEmission, feathers.maxEmission, sound.isPlaying));
		Program.Frame();
		Assert.Equal((10f, 10f, true), (feathers.minEmission, feathers.maxEmission, sound.isPlaying));
		// At z 40 the Player is 20 units away, past the reach of 5, so it leaves and the next
		// MovePlayer enters again, now with the flag on.
		MovePlayer(40);
		trigger.stay_on();
		sound.Play();
		MovePlayer(60);
		Assert.Equal((100f, 30f, false), (feathers.minEmission, feathers.maxEmission, sound.isPlaying));
		sound.Play();
		Program.Tap(KeyCode.Return);
		Assert.False(Rescued()[2]);
		Assert.False(sound.isPlaying);
		// With the flag off, press and release rescue slot 2, hide its animal, turn the Halo off
		// and play shan on the Player.
		trigger.stay_off();
		Input.SetKey(KeyCode.Return, true);
		Program.Frame();
		Input.SetKey(KeyCode.Return, false);
		Input.NextFrame();
		Program.Frame();
		Assert.True(Rescued()[2]);
		Assert.False(Child(net, "animal[2]").activeSelf);
		Assert.False(Part<Halo>(net).enabled);
		Assert.Equal("shan", Part<AudioSource>(Program.player).oneShotClip.name);
	}

	[Theory]
	[InlineData("NetTrap", "net01", 60)]
	[InlineData("TorabasamiTrap", "torabasami", 90)]
	public void LeavingATrapTurnsStayOff(string trap, string trigger, float z)
	{
		torigger_test test = Part<torigger_test>(Child(GameObject.Find(trap), trigger));
		test.stay_on();
		// Entering keeps the flag; moving 10 units on, out of the 5-unit reach, sends Exit and
		// turns it off.
		MovePlayer(z);
		Assert.True(test.stay_flag);
		MovePlayer(z + 10);
		Assert.False(test.stay_flag);
	}

	[Fact]
	public void GuillotineDropsWhenThePlayerEnters()
	{
		Rigidbody blade = Part<Rigidbody>(Child(GameObject.Find("GuillotineTrap"), "Guillotine"));
		Assert.False(blade.useGravity);
		// The flight passes within 5 units of the trap at z 120, which sets the blade falling.
		Program.FlyTo(50, 60, 120);
		Assert.True(blade.useGravity);
	}

	[Fact]
	public void PlayerEffectsPlayTheirSoundAndParticles()
	{
		crow_se effects = Part<crow_se>(Program.player);
		AudioSource sound = Part<AudioSource>(Program.player);
		effects.sound_eff();
		Assert.Equal(("crow_sound", 0.3f), (sound.oneShotClip.name, sound.oneShotVolume));
		Assert.True(Child(Program.player, "FeatherParticle").activeSelf);
		Assert.False(Child(Program.player, "AnimalParticle").activeSelf);
		effects.sound_eff2();
		Assert.Equal(("shan", 0.003f), (sound.oneShotClip.name, sound.oneShotVolume));
		Assert.Same(effects.shan, sound.clip);
		Assert.True(Child(Program.player, "AnimalParticle").activeSelf);
	}

	[Fact]
	public void ParticlesSwitchOffOnceDead()
	{
		Part<crow_se>(Program.player).sound_eff();
		GameObject feathers = Child(Program.player, "FeatherParticle");
		// Feathers turned on at time 1.6 are still on 0.9 s later and off by 1.1 s, around the 1 s
		// default lifetime.
		Program.Run(0.9f);
		Assert.True(feathers.activeSelf);
		Program.Run(0.2f);
		Assert.False(feathers.activeSelf);
	}

	[Fact]
	public void DiveSinksWhileShiftIsHeldAndStopsTenAboveTheTerrain()
	{
		Transform body = Program.player.transform;
		body.position = new Vector3(50, 60, 140);
		Input.SetKey(KeyCode.LeftShift, true);
		// One second of LeftShift sinks 15 units, and letting go holds the height.
		Program.Run(1);
		Assert.Equal(45, body.position.y, 2);
		Input.SetKey(KeyCode.LeftShift, false);
		Program.Run(0.5f);
		Assert.Equal(45, body.position.y, 2);
		Input.SetKey(KeyCode.LeftShift, true);
		// From 45 the dive stops 10 above the terrain; the lower bound allows one frame's sink of
		// 15 × 0.02.
		Program.Run(3);
		// The terrain is 19 high at x 50, z 140.
		Assert.InRange(body.position.y, 29 - 15 * Program.frameTime, 29);
	}

	[Fact]
	public void WhiteCrowFollowsThePlayerUntilTwentyAway()
	{
		Transform crow = GameObject.Find("WhiteCrow").transform;
		// 100 units past the Player on x, so the crow must turn toward -x.
		crow.position = new Vector3(150, 60, 0);
		Program.Run(1);
		Assert.True(crow.forward.x < -0.1f);
		// time_x (0.05) units a second, however long the game has run.
		crow.position = new Vector3(50, 60, 40);
		crow.rotation = Quaternion.LookRotation(new Vector3(0, 0, -1));
		Program.Run(10);
		Assert.Equal(39.5f, crow.position.z, 3);
		// 0.02 beyond 20 units from the Player at z 0: the crow stops within one frame's step of
		// 20 and then stays.
		crow.position = new Vector3(50, 60, 20.02f);
		Program.Run(1);
		Vector3 stop = crow.position;
		Assert.InRange(Vector3.Distance(stop, Program.player.transform.position), 20 - 0.05f * Program.frameTime, 20);
		Program.Run(1);
		Assert.Equal(stop, crow.position);
	}

	[Fact]
	public void PropellerTurnsThirtyDegreesASecond()
	{
		Transform spinner = GameObject.Find("Propeller").transform;
		spinner.rotation = Quaternion.identity;
		// 30 degrees in one second turn the x axis to (cos 30°, sin 30°), about (0.866, 0.5), in x
		// and y.
		Program.Run(1);
		Vector3 x = spinner.rotation * new Vector3(1, 0, 0);
		Assert.Equal(0.866f, x.x, 3);
		Assert.Equal(0.5f, x.y, 3);
	}

	[Fact]
	public void TextureStepsThroughTwentyFourTiles()
	{
		// With the constructor's 1.6 s the clock reads 3.54 s.
		Program.Run(1.94f);
		Material material = Part<Renderer>(GameObject.Find("Waterfall")).material;
		Assert.Equal(11 / 24f, material.GetTextureOffset("_MainTex").x, 4);
		Assert.Equal(0, material.GetTextureOffset("_MainTex").y, 4);
		Assert.Equal(1 / 24f, material.GetTextureScale("_MainTex").x, 4);
	}

	[Fact]
	public void EndRollRisesUntilPastSeventyOne()
	{
		Program.LoadResults();
		Transform roll = GameObject.Find("EndRoll").transform;
		// From y 65 it rises 1 unit a second and stops within one frame's step past 71.
		Program.Run(1);
		Assert.Equal(66, roll.position.y, 2);
		Program.Run(10);
		Assert.InRange(roll.position.y, 71, 71 + Program.frameTime);
	}

	[Fact]
	public void ResultsHideRescuedAnimalsAndShowHowManyAreMissing()
	{
		// With slots 1 and 3 rescued, their animals are hidden and the board shows 12, not 14.
		Rescued()[0] = Rescued()[1] = Rescued()[3] = true;
		Program.LoadResults();
		GameObject board = GameObject.Find("ResultBoard");
		Program.Frame();
		Assert.False(Child(board, "animal[1]").activeSelf);
		Assert.True(Child(board, "animal[2]").activeSelf);
		Assert.False(Child(board, "animal[3]").activeSelf);
		Assert.True(Child(board, "12").activeSelf);
		Assert.False(Child(board, "14").activeSelf);
	}
}
