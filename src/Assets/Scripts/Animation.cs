/*
 * Keeps the current and previous clip names for the attached Animation component and cross-fades
 * on each change. When a play-once "Attack" clip stops, it cross-fades back to the clip that was
 * playing before it.
 */
using UnityEngine;

public class Animation : MonoBehaviour {

	private string animationPlay;
	private string previousAnimationPlay;

	public void SetAnimation(string animationString)
	{
		previousAnimationPlay = animationPlay;
		animationPlay = animationString;
		animation.CrossFade(animationPlay);
	}

	public bool AnimationComplete()
	{
		if (animation.IsPlaying(animationPlay) == false && animation.wrapMode == WrapMode.Once)
		{
			return true;
		}
		return false;
	}


	// Update is called once per frame
	void Update () {
	
		if(animationPlay != null && animationPlay.CompareTo("Attack")==0)
		{
			if(AnimationComplete()==true)
			{
				SetAnimation(previousAnimationPlay);
			}
		}
		
	}
}
