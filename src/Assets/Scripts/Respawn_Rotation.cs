using UnityEngine;

/// <summary>
/// Spawn point settings: movement's sign sets enemy speed sign; prefabs named with NoSpawnEnemies
/// are refused.
/// </summary>
public class Respwan_Rotation : MonoBehaviour {

	public float movement = 1.0f;
	public Vector3 direction = new Vector3(1.0f,0.0f,0.0f);
	public string NoSpawnEnemies = "Dummy";

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
