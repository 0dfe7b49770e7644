/*
 * Fills the end-of-game table from the static Score.dinoscore counters, one row per kind plus a
 * running total, and offers menu and quit buttons. On screens under 400 pixels high, Start first
 * switches every row to the smaller font and material. The menu button loads the menu scene and
 * clears the counters, so the next run starts at zero.
 */
using UnityEngine;

public class EndScore : MonoBehaviour {

	public GameObject obj1, obj2, obj3, obj4, obj5;
	GameObject obj6, obj7, obj8, obj9, obj10;
	public GameObject scoreText;
	GameObject scoreText1;
	public GameObject pickup;
	public Texture menu;
	public Texture quit;
	public GUISkin emptyskin;
	public Font newFont;
	public Material newMat;

	// Name of the menu level
	public string menuName = string.Empty;
	
	// Use this for initialization
	void Start () 
	{
		if(Screen.height < 400)
		{
			obj1.guiText.font = newFont;
			obj2.guiText.font = newFont;
			obj3.guiText.font = newFont;
			obj4.guiText.font = newFont;
			obj5.guiText.font = newFont;
			obj1.guiText.material = newMat;
			obj2.guiText.material = newMat;
			obj3.guiText.material = newMat;
			obj4.guiText.material = newMat;
			obj5.guiText.material = newMat;

			scoreText.guiText.material = newMat;
			scoreText.guiText.font = newFont;
			scoreText.guiText.pixelOffset = new Vector2(34.23933f, -20.0f);
			pickup.guiText.font = newFont;
			pickup.guiText.material = newMat;
		}
		// Each row shows a count and its points, the count times 100 for the first kind up to 500
		// for the fifth.
		obj1.guiText.text = "Barosa    :  " + Score.dinoscore[0] +  "    :     " + Score.dinoscore[0]*100;
		obj2.guiText.text = "Spino     :  0"+ Score.dinoscore[1] +  "    :     " + Score.dinoscore[1]*200;
		obj3.guiText.text = "Stricera  :  " + Score.dinoscore[2] +  "    :     " + Score.dinoscore[2]*300;
		obj4.guiText.text = "Stegoto   :  " + Score.dinoscore[3] +  "    :     " + Score.dinoscore[3]*400;
		obj5.guiText.text = "Giganto   :  " + Score.dinoscore[4] +  "    :     " + Score.dinoscore[4]*500;
	}

	void OnGUI()
	{
		GUI.skin = emptyskin;
		// Rectangles are screen percentages in integer maths; 800 pixels wide gives 800*14/100 =
		// 112, so the menu button starts at x 688.
		if(GUI.Button (new Rect(Screen.width-Screen.width*14/100, Screen.height-Screen.height*10/100, Screen.width*15/100, Screen.height*15/100), menu))
		{
			Application.LoadLevel(menuName);
			Score.Reset();
		}
		if(GUI.Button (new Rect(10, Screen.height-Screen.height*10/100, Screen.width*15/100, Screen.height*15/100), quit))
		{
			Application.Quit();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		int totalscore =0;
		int totalDinos = 0;
		for(int i = 0; i < Score.dinoscore.Length; i++)
		{
			// Index i is worth (i+1)*100 points. Example: two of index 1 and one of index 4 give
			// 400 + 500 = 900 points over 3 dinos.
			totalscore += Score.dinoscore[i]*((i+1)*100);
			totalDinos += Score.dinoscore[i];
		}
		scoreText.guiText.text = "Total     :  "+totalDinos+"    :     " + totalscore;
	}
}
