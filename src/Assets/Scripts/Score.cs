using UnityEngine;

public class Score : MonoBehaviour {

	/// <summary>
	/// Shared across scenes; one counter per type, cleared only by Reset.
	/// </summary>
	public static int[] dinoscore = new int[5];
	public int score;

	public static void Reset()
	{
		for(int i =0;i<dinoscore.Length;i++)
		{
			dinoscore[i] = 0;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
