/*
 * Reads a text file line by line, scrolls each line up the screen in OnGUI, and shows a Back
 * button that loads the menu scene.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class CreditsScript : MonoBehaviour {

	public GUIStyle uiStyle;
	public string path = "Assets/UI/Credits.txt";
	public string menuName = string.Empty;
	List<string> credits = new List<string>();
	List<Rect> positionRect = new List<Rect>();
	public float creditSpeed;
	TextReader tr;
	// Use this for initialization
	void Start () 
	{
		
		tr = new StreamReader(path);
		string line;
		int count = 0;

		while((line = tr.ReadLine()) != null)
		{
			credits.Add(line);
			positionRect.Add(new Rect(10,Screen.height+20*count, Screen.width-20, 30));
			count++;
		}
		tr.Close();


	}

	void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width-62, Screen.height-32, 50, 20), "Back"))
		{
			Application.LoadLevel(menuName);
		}

		for (int i = 0; i < credits.Count; i++)
		{
			GUI.TextArea(positionRect[i], credits[i],300, uiStyle);
			Rect r = positionRect[i];
			// Moves by creditSpeed per OnGUI call, not per second, and OnGUI can run several times
			// per frame.
			r.y = r.y-creditSpeed;
			positionRect[i] = r;
		}

	}
}
