/*
 * Spawns random enemies from scene objects tagged Dummy at random Respawn-tagged points. The
 * on-screen cap is set in Start from the inspector value of currentEnemiesOnScreen. Each copy
 * takes its point's direction and speed sign and is retagged Prefab so the beam can pull it. When
 * the level total or on-screen count reaches zero, the level is flagged to change. If the ship
 * stays hidden, GameOver loads after a delay.
 */
using UnityEngine;

public class SpawnCharacters : MonoBehaviour {	
	public int MaxEnemiesOnScreen;
	GameObject[] spawnPoints;
	GameObject[] prefabs;
	GameObject[] dino2;
	GameObject spaceShip;

	public int currentEnemiesOnScreen;
	public int TotalEnemiesInLevel;
	int length;
	float time;
	
	
	// Use this for initialization
	void Start () 
	{
		spawnPoints = GameObject.FindGameObjectsWithTag("Respawn");
		prefabs = GameObject.FindGameObjectsWithTag("Dummy");
		spaceShip = GameObject.Find("SpaceShip");
		length = prefabs.Length;
		// Intialize the value for those in the beginning
		MaxEnemiesOnScreen = currentEnemiesOnScreen;
	}

	public void Spawn () 
	{
		// Once fewer enemies remain in the level than the cap, nothing spawns, though the
		// level-change check below still runs.
		if (TotalEnemiesInLevel >= MaxEnemiesOnScreen && currentEnemiesOnScreen < MaxEnemiesOnScreen)
		{
			// Randomly decides what to spawn.
			int whatToSpawn = Random.Range(0, length);

			// Randomly decides where to spawn it.
			int whereToSpawn = Random.Range(0,spawnPoints.Length);
			Respwan_Rotation prefabRotation = (Respwan_Rotation)spawnPoints[whereToSpawn].GetComponent("Respwan_Rotation");
			
			if(prefabRotation.NoSpawnEnemies!=null)
			{
				// A template whose name contains the point's NoSpawnEnemies text is skipped
				// without a retry, so that call adds nothing.
				if(prefabs[whatToSpawn].name.Contains(prefabRotation.NoSpawnEnemies)==false)
				{
					GameObject enemy = (GameObject)Instantiate(prefabs[whatToSpawn], spawnPoints[whereToSpawn].transform.position, spawnPoints[whereToSpawn].transform.localRotation);
					ConstantVelocity scriptEnemyMovement = (ConstantVelocity)enemy.GetComponent("ConstantVelocity");
					enemy.tag = "Enemy";
					scriptEnemyMovement.SetDirection(prefabRotation.direction);
		
					// Makes the speed sign match the point's movement; for example, movement -1
					// with speed 5 gives -5.
					if(prefabRotation.movement > 0.0f && scriptEnemyMovement.movementSpeed < 0.0f)
					{
						scriptEnemyMovement.movementSpeed = -scriptEnemyMovement.movementSpeed;
					}
					if(prefabRotation.movement < 0.0f && scriptEnemyMovement.movementSpeed > 0.0f)
					{
						scriptEnemyMovement.movementSpeed = -scriptEnemyMovement.movementSpeed;
					}
					enemy.active = true;
					
					enemy.tag = "Prefab";
					currentEnemiesOnScreen ++;
				}
			}
		}
		if((TotalEnemiesInLevel == 0) || (currentEnemiesOnScreen <= 0))
		{
			LevelScore levelscore = (LevelScore)gameObject.GetComponent("LevelScore");
			levelscore.changeLevel = true;
		}
	}

	void Update()
	{
		if(spaceShip.renderer.enabled == false)
		{
			time += Time.fixedDeltaTime;
			if(time >= 1.0f)
			{
				LevelScore.Reset();
				Application.LoadLevel("GameOver");
			}
		}
	}
}
