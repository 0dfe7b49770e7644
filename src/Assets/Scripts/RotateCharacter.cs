using UnityEngine;

public class RotateCharacter : MonoBehaviour {

	public bool MovingRight = true;

	/// <summary>
	/// Any angle flips MovingRight, so callers turn by a half turn.
	/// </summary>
	public void RotateAngle(float angle)
	{
		gameObject.transform.Rotate(new Vector3(0.0f,angle,0.0f));
		MovingRight = !MovingRight;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
