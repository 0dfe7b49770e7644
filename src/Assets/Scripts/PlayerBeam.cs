/*
 * Shows the beam object and plays its sound while space is held or a touch is in progress, and
 * hides and silences it otherwise. A nonzero stored mute value keeps the sound off but leaves the
 * beam working.
 */
using UnityEngine;

public class PlayerBeam : MonoBehaviour {

	GameObject playerBeamObject;
	bool keyDown;
	int mute;

	public AudioClip otherClip;

	// Use this for initialization
	void Start () {
		playerBeamObject = GameObject.Find("PlayerBeam");
		playerBeamObject.renderer.enabled = false;
		mute = PlayerPrefs.GetInt("mute");

		audio.clip = otherClip;
	}
	
	// Update is called once per frame
	void Update () 
	{				
		// Can use touch zones to the screen
		foreach (Touch touch in Input.touches) 
		{
			// Each touch overwrites keyDown, so the last touch wins. Moved or Stationary leave it
			// true, while Began, Ended and Canceled end with it false.
			if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)	
			{
				keyDown = true;
			}
			
			if(touch.phase != TouchPhase.Stationary && touch.phase != TouchPhase.Moved)	
			{													
				keyDown = false;
			}

		}

		if(playerBeamObject)
		{

			if((Input.GetKeyDown(KeyCode.Space)))
			{
				keyDown = true;
				if(mute == 0)
					audio.Play();

			}
					
			if((Input.GetKeyUp(KeyCode.Space)))
			{
				keyDown = false;
				audio.clip = otherClip;
				audio.Stop();
			}
			// This runs every frame, so a finished clip restarts while the beam is held.
			if(keyDown)
			{
				playerBeamObject.renderer.enabled = true;
				
				if(mute == 0)
				{
					if(! audio.isPlaying )
						audio.Play();
				}
			}
			
			if(!keyDown)
			{
				
				playerBeamObject.renderer.enabled = false;
				audio.Stop();
			}
		}
	}
}
