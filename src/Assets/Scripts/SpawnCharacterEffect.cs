using UnityEngine;

public class SpawnCharacterEffect : MonoBehaviour {

	public bool spawn;

	// Use this for initialization
	void Start () {
		// Start clears spawn even if set in the inspector.
		spawn = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
