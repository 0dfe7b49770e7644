/*
 * Handles the player's ship touching the floor or an object tagged SpecialEffect. Each hit takes
 * one unit from the level's fuel bar. When the bar runs out, a life is lost, a blast copy is
 * spawned, the ship is hidden and the bar is refilled. Update removes the blast and hurt copies
 * after a delay and shows the ship again. Start finds the level through the level name on the
 * PullAnimTrigger of PlayerBeam.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour 
{
	GameObject player, spaceShip;
	public string playerHurtAnimation, playerDeadAnimation;
	GameObject blast, level;
	LevelScore scoreScript;
	CharacterAnimation animationScript;
	float timeForEffect;
	GameObject playingBlastEffect;
	float timeForPlayerBlastEffect;
	bool startEffect;
	float timeForPlayerHurtEffect;
	bool startPlayerHurtEffect;
	GameObject playerHurt;
	GameObject playerHurtInstantiatedObj;

	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player");
		blast  =  GameObject.Find("PlayerBlast");
		spaceShip = GameObject.Find("SpaceShip");
		GameObject playerBeam = GameObject.Find("PlayerBeam");
		PullAnimTrigger playerBeamScript = playerBeam.GetComponent<PullAnimTrigger>();
		level = GameObject.Find(playerBeamScript.levelName);
		scoreScript = level.GetComponent<LevelScore>();
		animationScript = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterAnimation>();
		playerHurt = GameObject.Find("Player_hurt");
	}


	void Update()
	{
		if(startEffect)
		{
			// This adds the fixed timestep, not the frame time, so 0.5 is reached after 0.5 /
			// fixedDeltaTime Update calls, for example 25 with a step of 0.02.
			timeForEffect += Time.fixedDeltaTime;
			if(timeForEffect >= 0.5f)
			{
				DestroyImmediate(playingBlastEffect);
				timeForEffect = 0.0f;
				startEffect = false;
				spaceShip.renderer.enabled = true;
			}
		}

		if(startPlayerHurtEffect)
		{
			timeForPlayerHurtEffect += Time.fixedDeltaTime;
			if(timeForPlayerHurtEffect >= 0.5f)
			{
				DestroyImmediate(playerHurtInstantiatedObj);
				startPlayerHurtEffect = false;
				timeForPlayerHurtEffect = 0.0f;
			}
		}
	}

	void OnTriggerEnter(Collider theCollision)
	{
		bool floor = false, enemyEffect = false;
		if(theCollision.gameObject.name.CompareTo("Floor")==0 ||
		   theCollision.gameObject.tag.CompareTo("SpecialEffect")==0)
		{
			floor = true;
		}
		if(theCollision.gameObject.tag.CompareTo("SpecialEffect")==0)
		{
			enemyEffect = true;
		}

		if(floor == true)
		{
			scoreScript.fuelBar--;
			if(scoreScript.fuelBar <= 0)
			{
				scoreScript.life--;
				playingBlastEffect =(GameObject)Instantiate(blast);
				playingBlastEffect.transform.position = player.gameObject.transform.position;
				startEffect = true;
				spaceShip.renderer.enabled = false;
				scoreScript.fuelBar = scoreScript.fullFuelBar;
			}

			// Checked after the refill, so a hit that empties the bar also spawns the hurt effect
			// when the refilled value is positive.
			if(scoreScript.fuelBar > 0)
			{
				playerHurtInstantiatedObj =(GameObject)Instantiate(playerHurt);
				playerHurtInstantiatedObj.transform.position = player.gameObject.transform.position;
				startPlayerHurtEffect = true;
			}
			if(scoreScript.life <= 0)
			{
				spaceShip.renderer.enabled = false;
				playingBlastEffect =(GameObject)Instantiate(blast);
				playingBlastEffect.transform.position = player.gameObject.transform.position;
				startEffect = true;
			}

			// Enemy effects are removed on contact; the floor stays.
			if(enemyEffect == true)
				Destroy(theCollision.gameObject);
		}
	}
}
