/*
 * While the beam is visible, casts rays straight down around the player. If an Enemy-tagged object
 * is found, it sets Pullup to play once and destroys the object when that clip completes. If no
 * ray hits, it returns the last found object to its previous clip.
 */
using UnityEngine;

public class RayCast : MonoBehaviour {

	GameObject player;
	GameObject playerBeam;
	GameObject hitObject;

	Vector3 downVector = new Vector3(0,-100,0);

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		playerBeam = GameObject.Find("PlayerBeam");
	}
	
	// Update is called once per frame
	void Update () {
		if(playerBeam && playerBeam.renderer.enabled == true)
		{
			Vector3 origin = player.transform.position;
			GameObject found = null;
			// Five casts from four points, since the third and fourth share an origin. found keeps
			// the last Enemy seen, and any hit counts even on non-enemies, so found can stay null.
			bool rayHit = (FindCollision(origin,downVector,ref found));
			origin.x += 2f;
			bool rayHit1 = FindCollision(origin,downVector,ref found);
			origin.z -= 0.5f;
			bool rayHit2 = FindCollision(origin,downVector,ref found);
			bool rayHit3 = FindCollision(origin,downVector,ref found);
			origin.z += 1f;
			bool rayHit4 = FindCollision(origin,downVector,ref found);
			if(rayHit == true || rayHit1 == true || rayHit2 == true
			   || rayHit3 == true || rayHit4 == true)
			{
				hitObject = found;
				if(hitObject != null)
				{
					CharacterAnimation animationscript = (CharacterAnimation)hitObject.GetComponent("CharacterAnimation");
					// Do the pullup thing here itself.
					animationscript.SetAnimation("Pullup");
					animationscript.gameObject.animation.wrapMode = WrapMode.Once;
					if(animationscript.AnimationComplete()==true)
					{
						DestroyImmediate(hitObject);
					}
					Debug.Log("Enemy found");
				}
				else
				{
					Debug.Log("Enemy not found");
				}
			}
			else
			{
				// hitObject persists across frames, so the last pulled enemy is restored after the
				// rays stop hitting.
				if(hitObject != null)
				{
					CharacterAnimation animationscript = (CharacterAnimation)hitObject.GetComponent("CharacterAnimation");
					// Do the walking thing here itself.
					animationscript.SetPreviousAnimation();
				}
				Debug.Log("Enemy not found");
			}
		}
	}

	/// <summary>
	/// Returns true on any collider hit but sets collidedObject only for the Enemy tag, otherwise
	/// leaving it untouched. The ray always points straight down from origin.
	/// </summary>
	bool FindCollision(Vector3 origin, Vector3 direction, ref GameObject collidedObject)
	{
		// Make the ray from characters position
		Ray ray = new Ray(origin, new Vector3(0.0f,-1000.0f,0.0f));
		RaycastHit hit;

		if(Physics.Raycast(ray, out hit))
		{
			if(hit.transform.tag =="Enemy")
			{
				collidedObject = hit.transform.gameObject;
			}
			return true;
		}
		return false;
	}
}
