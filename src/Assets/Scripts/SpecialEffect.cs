/*
 * Periodically asks the character to attack. Every AttackTime of accumulated fixed timestep, it
 * checks whether the player lies ahead along the movement velocity and, if so, sets the Attack
 * clip.
 */
using UnityEngine;

public class SpecialEffect : MonoBehaviour {

	public float time;
	public float AttackTime;
	CharacterAnimation animationScript;
	GameObject player;
	ConstantVelocity velocityScript;

	// Use this for initialization
	void Start () {
		time = 0.0f;
		animationScript = (CharacterAnimation)gameObject.GetComponent("CharacterAnimation");
		player = GameObject.FindGameObjectWithTag("Player");
		velocityScript = (ConstantVelocity)gameObject.GetComponent("ConstantVelocity");
	}

	void UpdateTime()
	{
		time += Time.fixedDeltaTime;
	}
	
	// Update is called once per frame
	void Update () {
		UpdateTime();
		if(gameObject != null && player != null)
		{
			if(time >= AttackTime)
			{
				Vector3 toPlayerVector = player.transform.position - gameObject.transform.position;
				Vector3 dinoMovementVec = velocityScript.movementSpeed * velocityScript.movementDirection;
				float dotProduct = Vector3.Dot(dinoMovementVec, toPlayerVector);

				// A dot product of zero or more means the player is at most 90 degrees off the
				// velocity; the timer resets either way.
				if(dotProduct >= 0.0f)
				{
					animationScript.SetAnimation("Attack");
				}
				
				time = 0.0f;
			}
		}
	}
}
