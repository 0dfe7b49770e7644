/*
 * On start, faces the player, then overwrites that with a fixed Euler rotation of (0, 90, -90).
 */
using UnityEngine;

public class look : MonoBehaviour {


	// Use this for initialization
	void Start () {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		transform.LookAt(player.transform);
		transform.rotation = Quaternion.Euler(0, 90, -90);
	}
}
