/*
 * Tests the game through the Host engine by loading scenes by name and running frames with a set
 * of held input names. They then check scene objects, the GUI elements in Host.drawn, the static
 * score counts and Application.loadedLevelName. Load, Run and Click wrap these Host calls, and the
 * other helpers look objects up by name or tag. The game's state lives in statics, so the
 * constructor resets it before each test, and tests must not run in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this clears statics that an earlier test may
	/// have changed. LevelScore.Reset drops the carried flag, so Start keeps the scene's own score
	/// and lives. Screen height 600 is the starting y of scrolling text and the large-font case on
	/// GameOver.
	/// </summary>
	public GameTests()
	{
		Scenes.Register();
		Score.Reset();
		LevelScore.Reset();
		PlayerPrefs.SetInt("mute", 0);
		Screen.height = 600;
	}

	static void Load(string scene)
	{
		Host.Load(scene);
		// One frame runs after the load, so Start has run and the first GUI pass is in Host.drawn
		// before any assertion.
		Run(1);
	}

	static void Run(int frames, params string[] hold)
	{
		// The held set is replaced on every call, so a later Run with no names releases every key,
		// which the beam and pullup tests rely on.
		Host.hold = new HashSet<string>(hold);
		for (int i = 0; i < frames; i++)
			Host.Frame();
	}

	static void Click(string button)
	{
		// First throws if no element with this text was drawn in the last frame. The click lands
		// one unit inside the top-left corner, and one frame runs so the button can handle it.
		Rect r = Host.drawn.First(d => d.text == button).rect;
		Host.click = new Vector2(r.x + 1, r.y + 1);
		Run(1);
	}

	static GameObject Find(string name) => GameObject.Find(name);
	static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
	/// <summary>
	/// Tests index the first two level dinosaurs as Dinos[0] and Dinos[1] and count clones by this
	/// tag.
	/// </summary>
	static GameObject[] Dinos => GameObject.FindGameObjectsWithTag("Prefab");

	// Level1 with the ship's beam in the path of the dinosaur walking right from x -5, which it returns.
	static GameObject UnderBeam()
	{
		Load("Level1");
		// The beam sits 3 below the ship (see the push test), so it hangs at (-3, 3).
		Find("Player").transform.position = new Vector3(-3, 6, 0);
		return Dinos[0];
	}

	[Theory]
	[InlineData("Intro", "Skip")]
	[InlineData("Credits", "Back")]
	public void TextScrollsUpFromBelowAndTheButtonLoadsTheMenu(string scene, string button)
	{
		Load(scene);
		// The path is relative to the working directory, and each line of the file must be drawn
		// as its own TextArea, in order.
		string[] lines = File.ReadAllLines("Assets/UI/" + scene + ".txt");
		Assert.Equal(lines, Host.drawn.Where(d => d.kind == "TextArea").Select(d => d.text));
		// The text starts at the screen height and rises one unit per frame: 600, then 599.
		Assert.Equal(600, Host.drawn.First(d => d.kind == "TextArea").rect.y);
		Run(1);
		Assert.Equal(599, Host.drawn.First(d => d.kind == "TextArea").rect.y);
		Click(button);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ArrowsPushTheShipWithItsBeamAndSpaceShip()
	{
		Load("Level1");
		Run(10, "right", "up");
		Vector3 p = Find("Player").transform.position;
		Assert.True(p.x > 0 && p.y > 6);
		Assert.Equal(p, Find("SpaceShip").transform.position);
		// The SpaceShip follows the player exactly, and the beam stays 3 units below it.
		Assert.Equal(p - new Vector3(0, 3, 0), Find("PlayerBeam").transform.position);
	}

	[Theory]
	[InlineData(0, "space")]
	[InlineData(0, "touch")]
	[InlineData(1, "space")]
	public void HoldingTheBeamShowsItWithItsSoundUnlessMuted(int mute, string hold)
	{
		PlayerPrefs.SetInt("mute", mute);
		Load("Level1");
		Run(2, hold);
		Assert.True(Find("PlayerBeam").renderer.enabled);
		// The beam sound plays only when the mute preference is 0, yet the beam shows either way.
		Assert.Equal(mute == 0, Get<AudioSource>("Player").isPlaying);
		Run(2);
		Assert.False(Find("PlayerBeam").renderer.enabled);
		Assert.False(Get<AudioSource>("Player").isPlaying);
	}

	[Fact]
	public void DinosaursTurnAtTheWallAheadAndWalkBack()
	{
		Load("Level1");
		GameObject right = Dinos[0], left = Dinos[1];
		// Each dinosaur is placed just outside ±9 facing its wall. After 5 frames it has turned,
		// with yaw 180 for leftward and 0 for rightward, and walked back inside.
		right.transform.position = new Vector3(9.05f, 1, 0);
		left.transform.position = new Vector3(-9.05f, 1, 0);
		Run(5);
		Assert.Equal(180, right.transform.rotation.eulerAngles.y);
		Assert.Equal(0, left.transform.rotation.eulerAngles.y);
		Assert.False(right.GetComponent<RotateCharacter>().MovingRight);
		Assert.True(left.GetComponent<RotateCharacter>().MovingRight);
		Assert.True(right.transform.position.x < 9 && left.transform.position.x > -9);
	}

	[Fact]
	public void ATakenDinosaurIsReplacedAtASpawnPoint()
	{
		Load("Level1");
		SpawnCharacters spawn = Get<SpawnCharacters>("Level");
		// Lowering the on-screen count leaves room for exactly one more, so Spawn adds a third
		// dinosaur. It is a clone of a Dummy-tagged template, placed at a respawn point, and takes
		// that point's direction and the sign of its speed.
		spawn.currentEnemiesOnScreen--;
		spawn.Spawn();
		GameObject dino = Dinos.Last();
		Assert.Equal(3, Dinos.Length);
		Assert.True(dino.active);
		Assert.Contains(GameObject.FindGameObjectsWithTag("Dummy"), t => t.name + "(Clone)" == dino.name);
		Respwan_Rotation point = GameObject.FindGameObjectsWithTag("Respawn").Single(p => p.transform.position.x == dino.transform.position.x).GetComponent<Respwan_Rotation>();
		ConstantVelocity walk = dino.GetComponent<ConstantVelocity>();
		Assert.Equal(point.direction, walk.movementDirection);
		Assert.Equal(Math.Sign(point.movement), Math.Sign(walk.movementSpeed));
	}

	[Fact]
	public void NoSpawnOfARefusedKindOrOnceTheLevelRunsShort()
	{
		Load("Level1");
		SpawnCharacters spawn = Get<SpawnCharacters>("Level");
		GameObject[] points = GameObject.FindGameObjectsWithTag("Respawn");
		// With every respawn point's NoSpawnEnemies set to "_", Spawn adds nothing. Then with
		// "Dummy" but a level total of 1, it also adds nothing.
		Array.ForEach(points, p => p.GetComponent<Respwan_Rotation>().NoSpawnEnemies = "_");
		spawn.currentEnemiesOnScreen--;
		spawn.Spawn();
		Assert.Equal(2, Dinos.Length);
		Array.ForEach(points, p => p.GetComponent<Respwan_Rotation>().NoSpawnEnemies = "Dummy");
		spawn.TotalEnemiesInLevel = 1;
		spawn.Spawn();
		Assert.Equal(2, Dinos.Length);
	}

	[Fact]
	public void ADinosaurWalkingIntoTheBeamIsAbductedForItsScore()
	{
		GameObject dino = UnderBeam();
		// Within 40 frames the dinosaur walks into the beam, plays Pullup and stops walking. After
		// 40 more it is gone, scoring 100 and one count for kind 0, and a replacement keeps the
		// count at 2.
		Run(40, "space");
		Assert.True(dino.animation.IsPlaying("Pullup"));
		Assert.Equal(new Vector3(0, 0, 0), dino.GetComponent<ConstantVelocity>().movementDirection);
		Run(40, "space");
		Assert.True(dino == null);
		Assert.Equal(100, Get<LevelScore>("Level").score);
		Assert.Equal(new[] { 1, 0, 0, 0, 0 }, Score.dinoscore);
		Assert.Equal(2, Dinos.Length);
	}

	[Fact]
	public void LettingGoBeforePullupEndsSendsTheDinosaurWalkingForNothing()
	{
		GameObject dino = UnderBeam();
		Run(40, "space");
		// Releasing space mid-pullup lets the dinosaur walk on past x -3 with no score.
		Run(60);
		Assert.True(dino.transform.position.x > -3);
		Assert.Equal(0, Get<LevelScore>("Level").score);
		Assert.Equal(0, Score.dinoscore[0]);
	}

	// What the frames log, errors included.
	static string Logged(int frames)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// Output is captured by swapping Console.Out and restoring it after the frames.
		Console.SetOut(log);
		Run(frames);
		Console.SetOut(console);
		return log.ToString().Trim();
	}

	// An enemy wide enough for every ray, and one that only the ray from under the ship meets.
	[Theory]
	[InlineData(1, 5)]
	[InlineData(0, 1)]
	public void RayCastDestroysTheEnemyUnderTheShipWhenItsPullupEnds(float x, float width)
	{
		// The scene is built by hand on top of Menu, so only RayCast and the objects made here
		// act. The Pullup clip lasts 0.2 seconds.
		Host.Load("Menu");
		GameObject player = new GameObject("Player");
		player.transform.position = new Vector3(0, 6, 0);
		player.AddComponent<RayCast>();
		Renderer beam = new GameObject("PlayerBeam").AddComponent<Renderer>();
		beam.enabled = false;
		GameObject dino = new GameObject("Dino") { tag = "Enemy" };
		dino.transform.position = new Vector3(x, 1, 0);
		dino.AddComponent<Collider>().size = new Vector3(width, 1, 2);
		dino.AddComponent<UnityEngine.Animation>().clips["Pullup"] = 0.2f;
		dino.AddComponent<CharacterAnimation>().SetAnimation("Pullup");
		Run(1);
		beam.enabled = true;
		// The dinosaur survives 5 frames of beam and is destroyed within 11 more. The log opens
		// with a hit and ends with a miss once it is gone.
		string log = Logged(5);
		Assert.True(dino != null);
		log += Logged(11);
		Assert.True(dino == null);
		Assert.StartsWith("Enemy found", log);
		Assert.EndsWith("Enemy not found", log);
	}

	[Fact]
	public void ADinosaurAttacksTheShipAheadWithAnEffectFlyingAtIt()
	{
		Load("Level1");
		GameObject dino = Dinos[0], player = Find("Player");
		// The ship is placed low and ahead of Dinos[0], which walks right from x -5, with its
		// effect time set to 4.
		player.transform.position = new Vector3(4, 2.5f, 0);
		dino.GetComponent<SpecialEffect>().time = 4;
		Run(15);
		GameObject effect = Find("Fireball(Clone)");
		// The fireball appears within 1 unit of the dinosaur's Mouth child, then closes on the
		// ship while Attack plays. The dinosaur is back to walk 20 frames later.
		Assert.True(Vector3.Magnitude(dino.transform.FindChild("Mouth").position - effect.transform.position) < 1);
		float distance = Vector3.Magnitude(player.transform.position - effect.transform.position);
		Run(5);
		Assert.True(Vector3.Magnitude(player.transform.position - effect.transform.position) < distance);
		Assert.True(dino.animation.IsPlaying("Attack"));
		Run(20);
		Assert.True(dino.animation.IsPlaying("walk"));
	}

	[Theory]
	[InlineData(-9, 2.5f, false)]
	[InlineData(-3, 12, true)]
	public void NoAttackEffectUnlessTheShipIsAhead(float x, float y, bool attacks)
	{
		Load("Level1");
		// A ship behind the dinosaur draws no attack. A ship high above draws the Attack animation
		// but no fireball.
		Find("Player").transform.position = new Vector3(x, y, 0);
		Dinos[0].GetComponent<SpecialEffect>().time = 4;
		Run(20);
		Assert.Equal(attacks, Dinos[0].animation.IsPlaying("Attack"));
		Assert.Null(Find("Fireball(Clone)"));
	}

	[Fact]
	public void HitsCostFuelThenLivesUntilGameOver()
	{
		Load("Level1");
		LevelScore level = Get<LevelScore>("Level");
		GameObject player = Find("Player");
		// The Fireball template is cloned onto the ship, and one frame destroys the clone. Fuel
		// drops from 3 to 2, and the hurt effect is gone within 26 frames.
		GameObject hit = (GameObject)UnityEngine.Object.Instantiate(Find("Fireball"), player.transform.position, new Quaternion());
		Run(1);
		Assert.True(hit == null);
		Assert.Equal(2, level.fuelBar);
		Assert.True(Find("Player_hurt(Clone)") != null);
		Run(26);
		Assert.True(Find("Player_hurt(Clone)") == null);
		// Each pass sets fuel to 1 and drops the ship to y 0.8 for a hit, which costs a life,
		// refills fuel to 3, hides the ship and spawns a blast. Lives go 3 to 2 to 1, and the next
		// such hit loads GameOver.
		for (int life = 3; life > 1; life--)
		{
			level.fuelBar = 1;
			player.transform.position = new Vector3(0, 0.8f, 0);
			Run(1);
			player.transform.position = new Vector3(0, 6, 0);
			Assert.Equal(life - 1, level.life);
			Assert.Equal(3, level.fuelBar);
			Assert.False(Find("SpaceShip").renderer.enabled);
			Assert.True(Find("PlayerBlast(Clone)") != null);
			Run(26);
		}
		level.fuelBar = 1;
		player.transform.position = new Vector3(0, 0.8f, 0);
		Run(1);
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void TheLastDinosaurTakenLoadsTheNextLevelWithScoreAndLivesUntilGameOver()
	{
		UnderBeam();
		// Because the level total is 1, taking the one dinosaur loads Level2, which shows score
		// 100 and the lowered 2 lives carried over with fuel full.
		Get<SpawnCharacters>("Level").TotalEnemiesInLevel = 1;
		Get<LevelScore>("Level").life = 2;
		Run(80, "space");
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal("Score: 100    Lives: 2    Fuel: 3", Host.drawn.Single(d => d.kind == "Label").text);
		// With the ship hidden, GameOver loads within 55 frames. A fresh Level1 after it starts
		// again from 0 and 3.
		Find("SpaceShip").renderer.enabled = false;
		Run(55);
		Assert.Equal("GameOver", Application.loadedLevelName);
		Load("Level1");
		Assert.Equal("Score: 0    Lives: 3    Fuel: 3", Host.drawn.Single(d => d.kind == "Label").text);
	}

	[Fact]
	public void GameOverCountsEachKindWithItsPointsAndMenuClearsThem()
	{
		Score.dinoscore[0] = 1;
		Score.dinoscore[4] = 3;
		Load("GameOver");
		// Points are counted per kind: Barosa is worth 100 each, Giganto 500 each, so 3 give 1500.
		// Total sums to 4 dinosaurs and 1600 points.
		Assert.Equal("Barosa    :  1    :     100", Find("Barosa").guiText.text);
		Assert.Equal("Giganto   :  3    :     1500", Find("Giganto").guiText.text);
		Assert.Equal("Total     :  4    :     1600", Find("Total").guiText.text);
		Assert.Null(Find("Barosa").guiText.font);
		Click("Menu");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(new int[5], Score.dinoscore);
	}

	[Fact]
	public void GameOverOnASmallScreenUsesTheSmallFontAndQuitQuits()
	{
		// A 300-high screen selects EndScore.newFont, while at 600 the font stays null.
		Screen.height = 300;
		Load("GameOver");
		Assert.Same(Get<EndScore>("EndScore").newFont, Find("Barosa").guiText.font);
		Click("Quit");
		Assert.True(Host.quit);
		// Host.quit is static and would stop later runs, so it is cleared here.
		Host.quit = false;
	}

	[Fact]
	public void TheMenuClearsTheCounts()
	{
		Score.dinoscore[2] = 4;
		Load("Menu");
		Assert.Equal(new int[5], Score.dinoscore);
	}

	[Fact]
	public void AnAttackGoesBackToThePreviousAnimation()
	{
		Host.Load("Menu");
		GameObject dino = new GameObject("Dino");
		// The engine component is named in full here, because plain Animation means the game's own
		// script.
		UnityEngine.Animation clips = dino.AddComponent<UnityEngine.Animation>();
		clips.clips["walk"] = 1;
		clips.clips["Attack"] = 0.2f;
		clips.wrapMode = WrapMode.Once;
		Animation script = dino.AddComponent<Animation>();
		// Nothing is logged while no animation has been set.
		Assert.Equal("", Logged(1));
		script.SetAnimation("walk");
		Run(1);
		// Attack is 0.2 seconds long and plays Once. It is still playing after 5 frames, and by 15
		// frames walk has resumed.
		script.SetAnimation("Attack");
		Run(5);
		Assert.True(clips.IsPlaying("Attack"));
		Run(10);
		Assert.True(clips.IsPlaying("walk"));
	}

	[Fact]
	public void AnEffectLooksAtThePlayerThenTakesItsFixedRotation()
	{
		Load("Level1");
		// The Fireball template ends the first frame at Euler angles (0, 90, 270).
		Assert.Equal(new Vector3(0, 90, 270), Find("Fireball").transform.rotation.eulerAngles);
	}

	[Fact]
	public void EffectFileHidesItsEffect()
	{
		Host.Load("Menu");
		Renderer smoke = new GameObject("Smoke").AddComponent<Renderer>();
		// EffectFile finds its object by name, and one frame is enough to disable that object's
		// renderer.
		new GameObject("Effect").AddComponent<EffectFile>().effectObject = "Smoke";
		Run(1);
		Assert.False(smoke.enabled);
	}
}
