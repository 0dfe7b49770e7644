using UnityEngine;

/// <summary>
/// Has no behaviour of its own.
/// </summary>
public class playmusic : MonoBehaviour {
	
	public playmusic()
	{
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
