/*
 * Fills Host.scenes with one builder per scene name; Host.Load destroys the previous scene's
 * objects and then calls the builder, which creates GameObjects, adds components and sets their
 * public fields before any Start runs, because Start is only sent in the next Host.Frame. Both
 * levels use one builder, Level, and differ only in the scene LevelScore loads next, so play runs
 * Level1, Level2, GameOver. Level makes hidden templates of the five dinosaurs and clones the
 * first two into play, while New, Box and Text build positioned, boxed and text-only objects.
 */
using UnityEngine;

// The game's scenes, built in code with what the scripts look up; Unity would load them from its scene files.
public static class Scenes
{
	/// <summary>
	/// Order sets each dinosaur's points as 100 * (index + 1), so the first gets 100 and the fifth
	/// 500; the first two entries are also the ones cloned into play.
	/// </summary>
	static readonly string[] kinds = { "1_Barosa", "2_Spino", "3_Stricera", "4_Stegoto", "5_Giganto" };

	public static void Register()
	{
		Host.scenes["Intro"] = () =>
		{
			IntroScript intro = new GameObject("Intro").AddComponent<IntroScript>();
			intro.menuName = "Menu";
			intro.creditSpeed = 1;
		};
		Host.scenes["Credits"] = () =>
		{
			CreditsScript credits = new GameObject("Credits").AddComponent<CreditsScript>();
			credits.menuName = "Menu";
			credits.creditSpeed = 1;
		};
		Host.scenes["Menu"] = () => new GameObject("Menu").AddComponent<reset>();
		Host.scenes["Level1"] = () => Level("Level2");
		Host.scenes["Level2"] = () => Level("GameOver");
		Host.scenes["GameOver"] = () =>
		{
			EndScore end = new GameObject("EndScore").AddComponent<EndScore>();
			end.obj1 = Text("Barosa");
			end.obj2 = Text("Spino");
			end.obj3 = Text("Stricera");
			end.obj4 = Text("Stegoto");
			end.obj5 = Text("Giganto");
			end.scoreText = Text("Total");
			end.pickup = Text("Pickup");
			end.pickup.guiText.text = "Dinosaur  :  Taken  :  Points";
			end.menu = new Texture { name = "Menu" };
			end.quit = new Texture { name = "Quit" };
			end.newFont = new Font();
			end.newMat = new Material();
			end.menuName = "Menu";
		};
	}

	static void Level(string next)
	{
		GameObject level = new GameObject("Level");
		SpawnCharacters spawn = level.AddComponent<SpawnCharacters>();
		spawn.currentEnemiesOnScreen = 2;
		spawn.TotalEnemiesInLevel = 6;
		LevelScore score = level.AddComponent<LevelScore>();
		// Starting values only: LevelScore.Start swaps score and life for the carried ones once a
		// level has been changed, and sets fuelBar to fullFuelBar.
		score.life = 3;
		score.fullFuelBar = 3;
		score.nextLevel = next;

		// The player starts at y 6, above the floor centred at y 0.
		GameObject player = Box("Player", 0, 6, 1, 1);
		player.tag = "Player";
		player.AddComponent<Rigidbody>();
		player.AddComponent<DinoCharacter>();
		player.AddComponent<AudioSource>();
		player.AddComponent<PlayerBeam>().otherClip = new AudioClip { name = "beam" };
		player.AddComponent<PlayerCollision>();
		// SpaceShip and the beam are children of the player, so setting the player's position
		// moves them by the same amount.
		New("SpaceShip", 0, 6, player).AddComponent<Renderer>();
		// Centred at y 3 and 6 tall, the beam spans y 0 to 6 and so reaches down into the floor
		// box.
		GameObject beam = Box("PlayerBeam", 0, 3, 1.5f, 6, player);
		beam.AddComponent<Renderer>();
		// Matches the name given to the level object above.
		beam.AddComponent<PullAnimTrigger>().levelName = "Level";
		Box("Floor", 0, 0, 30, 1).AddComponent<Renderer>();
		Box("coll_wallLeft", -10, 1.5f, 1, 3);
		Box("coll_wallRight", 10, 1.5f, 1, 3);
		// The side -1 pass gives a point at x -8 turned to y 0 with movement 1; the side 1 pass
		// gives x 8 turned to y 180 with movement -1.
		for (int side = -1; side <= 1; side += 2)
		{
			GameObject point = New("SpawnPoint", 8 * side, 1);
			point.tag = "Respawn";
			point.transform.rotation = Quaternion.Euler(0, 90 + 90 * side, 0);
			point.AddComponent<Respwan_Rotation>().movement = -side;
		}

		// Parked at y -50, far below the play area, so its box overlaps nothing there.
		GameObject effect = Box("Fireball", 0, -50, 0.5f, 0.5f);
		effect.tag = "SpecialEffect";
		effect.AddComponent<Renderer>();
		effect.AddComponent<ConstantVelocity>().movementSpeed = 0;
		effect.AddComponent<look>();
		New("PlayerBlast", 0, -50).AddComponent<Renderer>();
		New("Player_hurt", 0, -50).AddComponent<Renderer>();

		GameObject[] dummies = new GameObject[kinds.Length];
		for (int i = 0; i < kinds.Length; i++)
		{
			GameObject dino = dummies[i] = Box(kinds[i], 0, -50, 1, 1);
			dino.tag = "Dummy";
			// An inactive object is not live to Host, so templates get no Start, Update, collider
			// or animation step until a clone is activated.
			dino.active = false;
			dino.AddComponent<Renderer>();
			dino.AddComponent<ConstantVelocity>().movementSpeed = 2;
			dino.AddComponent<RotateCharacter>();
			CharacterAnimation attack = dino.AddComponent<CharacterAnimation>();
			attack.AttackName = "Fireball";
			attack.frameToAttack = 10;
			attack.totalFrames = 30;
			attack.effectSpeed = 6;
			attack.effectStartObject = "Mouth";
			dino.AddComponent<SpecialEffect>().AttackTime = 4;
			dino.AddComponent<Score>().score = 100 * (i + 1);
			UnityEngine.Animation clips = dino.AddComponent<UnityEngine.Animation>();
			clips.clips["walk"] = 1;
			clips.clips["Pullup"] = 1;
			clips.clips["Attack"] = 0.6f;
			clips.wrapMode = WrapMode.Loop;
			// The mouth sits half a unit ahead and above the dinosaur; moving the clone carries it
			// along, so the side 1 clone at (5, 1, 0) has its mouth at (5.5, 1.5, 0).
			New("Mouth", 0.5f, -49.5f, dino);
		}
		for (int side = -1; side <= 1; side += 2)
		{
			// (side + 1) / 2 maps -1 to template 0 and 1 to template 1: Barosa at x -5 turned to y
			// 0, Spino at x 5 turned to y 180.
			GameObject dino = (GameObject)Object.Instantiate(dummies[(side + 1) / 2], new Vector3(5 * side, 1, 0), Quaternion.Euler(0, 90 + 90 * side, 0));
			dino.active = true;
			// A new tag, so a lookup by the Dummy tag still finds only the templates.
			dino.tag = "Prefab";
			// The copied speed of 2 becomes 2 on the left clone and -2 on the right one.
			dino.GetComponent<ConstantVelocity>().movementSpeed *= -side;
			dino.GetComponent<RotateCharacter>().MovingRight = side < 0;
		}
	}

	// An object at (x, y), under parent if given.
	static GameObject New(string name, float x, float y, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.transform.parent = parent?.transform;
		return g;
	}

	// The same with a Collider box of w by h.
	static GameObject Box(string name, float x, float y, float w, float h, GameObject parent = null)
	{
		GameObject g = New(name, x, y, parent);
		// Depth 2 keeps every box at z 0 overlapping in z, since Host counts overlap when the
		// distance is below half the summed sizes, here 2.
		g.AddComponent<Collider>().size = new Vector3(w, h, 2);
		return g;
	}

	static GameObject Text(string name)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<GUIText>();
		return g;
	}
}
