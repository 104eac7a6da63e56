/*
 * Plays a bomb animation through an Animator trigger and shows or hides the sprite of the scene
 * object named "PlayerStart" along with it.
 */
using UnityEngine;

public class BombExplosion : MonoBehaviour {

    public Animator BombAnimator;

	// Use this for initialization
	void Start () {
		// Intiallize if not yet
		if (BombAnimator == null) {
			BombAnimator = GetComponent<Animator>();
		}
		
	}

    public void ShowBomb()
    {
		// Without an Animator the PlayerStart sprite is left as it is, whereas HideBomb hides it
		// either way.
		if (BombAnimator == null) {
			return;
		}
        BombAnimator.SetTrigger("Start");
        GameObject.Find("PlayerStart").GetComponent<SpriteRenderer>().enabled = true;
    }

    public void HideBomb()
    {
		if (BombAnimator != null) {
			BombAnimator.ResetTrigger("Start");
		}
		GameObject.Find("PlayerStart").GetComponent<SpriteRenderer>().enabled = false;
    }

}
