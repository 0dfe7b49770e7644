/*
 * Drives an enemy's animation and its ranged attack frame by frame. SetAnimation only records a
 * clip name, and Update plays it while it differs from the previous name. While "Attack" is
 * current, a counter fires at frameToAttack. If the player is within a cone around the movement
 * velocity, a copy of the effect object found in Start is spawned at the named child bone and sent
 * toward the player. After totalFrames the clip switches back to "walk".
 */
using UnityEngine;

public class CharacterAnimation : MonoBehaviour {

	private string animationPlay;
	private string previousAnimationPlay;

	public string AttackName;
	public int frameToAttack;
	public int totalFrames;
	int currentFrame;

	public float effectSpeed;
	GameObject attackEffect;
	GameObject player;

	GameObject effectObjectBone;
	public string effectStartObject;

	// Added to modify the attack
	CharacterController controller;
	RotateCharacter rotateScript;
	Vector3 originalScale;
	Vector3 originalPosition;

	public void SetAnimation(string animationString)
	{
		// Names are only stored here; Update calls Play, so a clip set here starts on the next
		// Update.
		previousAnimationPlay = animationPlay;
		animationPlay = animationString;
	}

	public void SetPreviousAnimation()
	{
		animationPlay = previousAnimationPlay;
		animation.Play(animationPlay);
	}

	public bool AnimationComplete()
	{
		// True only when the clip has stopped and the component's wrap mode is Once; in looping
		// mode this never reports complete.
		if (animation.IsPlaying(animationPlay) == false && animation.wrapMode == WrapMode.Once)
		{
			return true;
		}
		return false;
	}





	// Use this for initialization
	void Start () 
	{
		attackEffect = GameObject.Find(AttackName);
		player = GameObject.FindGameObjectWithTag("Player");
		// effectObjectBone is assigned only when a child with this name exists.
		if(gameObject.transform.FindChild(effectStartObject) != null)
		{
			effectObjectBone = gameObject.transform.FindChild(effectStartObject).gameObject;
		}
		controller = gameObject.GetComponent<CharacterController>();
		rotateScript = gameObject.GetComponent<RotateCharacter>();
		originalScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(previousAnimationPlay!=animationPlay)
		{
			animation.Play(animationPlay);
		}

		if(animationPlay != null && animationPlay.CompareTo("Attack")==0)
		{
			// currentFrame counts Update calls, not animation frames, so frameToAttack and
			// totalFrames are measured in rendered frames.
			if(currentFrame == frameToAttack)
			{
				bool front = true;

				// front is false when the player is above this character; it chooses the extra
				// turn given to the effect below.
				if(player.transform.position.y > gameObject.transform.position.y)
				{
					front = false;
				}

				Vector3 toPlayerVector = player.transform.position - gameObject.transform.position;
				toPlayerVector.Normalize();
				ConstantVelocity constantMovementScript = (ConstantVelocity)gameObject.GetComponent("ConstantVelocity");
				Vector3 dinoMovementVec = (constantMovementScript.movementDirection) * constantMovementScript.movementSpeed;
				float dotProduct = Vector3.Dot(toPlayerVector, dinoMovementVec);
				float inverseLengths = 1 / (Vector3.Magnitude(toPlayerVector) * Vector3.Magnitude(dinoMovementVec));
				// Angle in radians between the direction to the player and the movement velocity,
				// from the dot product divided by both magnitudes. Example: with the player
				// straight ahead the ratio is 1 and the angle is 0. With the player straight up
				// the angle is about 1.57, so no effect spawns.
				float angle = Mathf.Acos(dotProduct * inverseLengths);

				if(angle < 0.7f && angle > -0.7f)
				{
					GameObject effect = (GameObject)Instantiate(attackEffect);
					effect.transform.position = effectObjectBone.transform.position;
					ConstantVelocity effectMovementScript = (ConstantVelocity)effect.GetComponent("ConstantVelocity");
					effectMovementScript.SetDirection(toPlayerVector);
					effectMovementScript.movementSpeed = effectSpeed;

					// The effect turns about y by the angle in degrees, plus 90 or 180 when moving
					// right depending on front.
					if(rotateScript.MovingRight == true)
					{
						if(front == false)
						{
							angle = angle * Mathf.Rad2Deg + 90f;
						}
						else
						{
							angle = angle * Mathf.Rad2Deg + 180f;
						}
					}
					else
					{
						angle = angle * Mathf.Rad2Deg;
					}
					effect.transform.Rotate(new Vector3(0f,1f,0f),angle);

					SpecialEffect specialScript = (SpecialEffect)gameObject.GetComponent("SpecialEffect");
					// Resets this object's SpecialEffect timer, which delays its next attack
					// check.
					specialScript.time = 0f;
				}
				
			}

			// Example: with totalFrames 30, the 30th increment in Attack wraps the counter to 0
			// and sets "walk".
			currentFrame++;
			if(currentFrame >= totalFrames)
			{
				SetAnimation("walk");
				currentFrame = 0;
			}

			if(gameObject == player)
			{
				if(gameObject.animation.name.CompareTo("Hurt")==0)
				{
					if(AnimationComplete()==true)
					{
						gameObject.animation.Play("Idle");
					}
				}
				if(gameObject.animation.name.CompareTo("Death")==0)
				{
					if(AnimationComplete()==true)
					{
						Destroy(gameObject);
						Application.LoadLevel("GameOver");
					}
				}

			}

		}
		
	}
}
