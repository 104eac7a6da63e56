using UnityEngine;

/// <summary>
/// Plays the new-best-distance animation on the game-over screen.
/// </summary>
public class NewBestDistanceAnimation : MonoBehaviour
{

    public Animator StartAnimator;

    // Use this for initialization
    void Start()
    {
        if (StartAnimator == null)
        {
            StartAnimator = GetComponent<Animator>();
        }
    }

    public void ShowNewDistanceAnimation()
    {
        // Returns quietly when no Animator was assigned or found.
        if (StartAnimator == null)
        {
            return;
        }

        StartAnimator.SetTrigger("Running");

    }

    public void HideNewDistanceAnimation()
    {
        // Returns quietly when no Animator was assigned or found; else cancels Show's trigger.
        if (StartAnimator == null)
        {
            return;
        }
        StartAnimator.ResetTrigger("Running");

    }
}
