using UnityEngine;

public class EffectFile : MonoBehaviour {

	public float speed;
	public string effectObject = "NoEffect FIle";
	public Vector3 direction;
	GameObject effect;

	// Use this for initialization
	void Start () {
		effect = GameObject.Find(effectObject);
		// The object named by effectObject must exist in the scene.
		effect.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
