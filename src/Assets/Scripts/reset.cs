using UnityEngine;

public class reset : MonoBehaviour {
	
	public reset()
	{
	}

	// Use this for initialization
	void Start () 
	{
		// Clears the shared type counts whenever a scene holding this starts.
		Score.Reset();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
