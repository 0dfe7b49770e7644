using UnityEngine;

public class LevelScore : MonoBehaviour {

	public int score;
	public int life;
	public int fuelBar;
	public int fullFuelBar;
	public bool changeLevel;

	// Name of the next level
	public string nextLevel = string.Empty;

	// Score and lives carried into the next level
	static bool carried;
	static int carriedScore, carriedLife;

	public static void Reset()
	{
		carried = false;
	}

	// Use this for initialization
	void Start () 
	{
		if(carried)
		{
			score = carriedScore;
			life = carriedLife;
		}
		fuelBar = fullFuelBar;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(changeLevel)
		{
			carried = true;
			carriedScore = score;
			carriedLife = life;
			Application.LoadLevel(nextLevel);
		}
	}

	void OnGUI()
	{
		GUI.Label(new Rect(10, 10, 300, 20), "Score: " + score + "    Lives: " + life + "    Fuel: " + fuelBar);
	}
}
