using UnityEngine;

public class DinoCharacter : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 inputDirection = new Vector3(Input.GetAxis("Horizontal"),Input.GetAxis("Vertical"),0);
		// Normalizing keeps diagonal input from pushing harder than one axis.
		inputDirection.Normalize();
		rigidbody.AddForce(inputDirection*30.0f);
	}
}
