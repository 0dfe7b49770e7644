/*
 * Moves the object each frame by movementSpeed along movementDirection, scaled by frame time. Any
 * object other than the player bounces between the coll_wallLeft and coll_wallRight triggers by
 * turning 180 degrees and negating its speed.
 */
using UnityEngine;
using System;

public class ConstantVelocity : MonoBehaviour {

	public Vector3 movementDirection = new Vector3(1,0,0);
	public float movementSpeed = 5.0f;
	GameObject playerObject;

	public void SetDirection(Vector3 direction)
	{
		movementDirection = direction;
	}

	// Use this for initialization
	void Start () {
		playerObject = GameObject.FindGameObjectWithTag("Player");
	}

	void OnTriggerEnter(Collider other) {
		if(playerObject == gameObject)
			return;

		RotateCharacter script = (RotateCharacter)gameObject.GetComponent("RotateCharacter");

		if(other.name.CompareTo("coll_wallLeft")==0)
		{
			// The speed sign test stops a repeat trigger from turning back an object that is
			// already heading away from that wall.
			if(movementSpeed <= 0.0f)
			{
				script.RotateAngle(180f);
				movementSpeed = -movementSpeed;
			}
		}
		if(other.name.CompareTo("coll_wallRight")==0)
		{
			if(movementSpeed >= 0.0f)
			{
				script.RotateAngle(-180f);
				movementSpeed = -movementSpeed;
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		transform.position += movementSpeed * movementDirection * Time.deltaTime;
	}
}
