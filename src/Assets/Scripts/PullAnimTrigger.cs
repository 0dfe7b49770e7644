/*
 * Lets the visible player beam pull up enemies tagged Prefab. On entering, an enemy stops and
 * plays Pullup once. Once that clip finishes inside the beam, the enemy is removed from the level
 * counts, its score and kind are added, a replacement is spawned and it is destroyed. If the beam
 * is hidden or the enemy leaves, it walks along +x again with a looping clip.
 */
using UnityEngine;

public class PullAnimTrigger : MonoBehaviour {

	GameObject playerBeam;
	GameObject levelObject;
	public string levelName;
	SpawnCharacters spawnScript;
	LevelScore levelScoreScript;

	// Use this for initialization
	void Start () {
		playerBeam = GameObject.Find("PlayerBeam");
		levelObject = GameObject.Find(levelName);
		spawnScript = (SpawnCharacters)levelObject.GetComponent("SpawnCharacters");
		levelScoreScript = (LevelScore)levelObject.GetComponent("LevelScore");
	}

	void OnTriggerEnter(Collider other) {
		// PlayerBeam enables this renderer only while input is held.
		if(playerBeam && playerBeam.renderer.enabled == true && other.gameObject.CompareTag("Prefab"))
		{
			ConstantVelocity constantMovementScript = (ConstantVelocity)other.gameObject.GetComponent("ConstantVelocity");
			constantMovementScript.SetDirection(new Vector3(0,0,0));
			CharacterAnimation animationscript = (CharacterAnimation)other.gameObject.GetComponent("CharacterAnimation");
			animationscript.SetAnimation("Pullup");
			other.gameObject.animation.wrapMode = WrapMode.Once;
		}
	}

	void OnTriggerStay(Collider other) {
		if(playerBeam && playerBeam.renderer.enabled == true)
		{
			if(other.gameObject.CompareTag("Prefab"))
			{
				CharacterAnimation animationscript = (CharacterAnimation)other.gameObject.GetComponent("CharacterAnimation");
				
				// Completion relies on the Once wrap mode set on entry.
				if(animationscript.AnimationComplete()==true)
				{
					// Both counters drop before Spawn, so it sees the freed slot and the reduced
					// total.
					spawnScript.TotalEnemiesInLevel--;
					spawnScript.currentEnemiesOnScreen--;
					spawnScript.Spawn();
					
					Score score = (Score)other.gameObject.GetComponent("Score");
					levelScoreScript.score += score.score;

					// The kind comes from the object name; for example, a name containing 3_ adds
					// to dinoscore[2], and a name matching several patterns counts in each.
					if(other.gameObject.name.Contains("1_"))
						Score.dinoscore[0]++;

					if(other.gameObject.name.Contains("2_"))
						Score.dinoscore[1]++;

					if(other.gameObject.name.Contains("3_"))
						Score.dinoscore[2]++;

					if(other.gameObject.name.Contains("4_"))
						Score.dinoscore[3]++;

					if(other.gameObject.name.Contains("5_"))
						Score.dinoscore[4]++;

					Destroy(other.gameObject);
				}
			}
		}
		else
		{
			if(other.gameObject.CompareTag("Prefab"))
			{
				ConstantVelocity constantMovementScript = (ConstantVelocity)other.gameObject.GetComponent("ConstantVelocity");
				constantMovementScript.SetDirection(new Vector3(1,0,0));
				CharacterAnimation animationscript = (CharacterAnimation)other.gameObject.GetComponent("CharacterAnimation");
				animationscript.SetAnimation("walk");
				other.gameObject.animation.wrapMode = WrapMode.Loop;
			}
		}
	}

	void OnTriggerExit(Collider other) {
		if(other.gameObject.CompareTag("Prefab"))
		{
			ConstantVelocity constantMovementScript = (ConstantVelocity)other.gameObject.GetComponent("ConstantVelocity");
			constantMovementScript.SetDirection(new Vector3(1,0,0));
			CharacterAnimation animationscript = (CharacterAnimation)other.gameObject.GetComponent("CharacterAnimation");
			animationscript.SetAnimation("walk");
			other.gameObject.animation.wrapMode = WrapMode.Loop;
		}
	}
}
