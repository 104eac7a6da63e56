using UnityEngine;

/// <summary>
/// Plays the new-best-score animation on the game-over screen.
/// </summary>
public class NewBestScoreAnimation : MonoBehaviour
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

    public void ShowNewBestAnimation()
    {
        // Returns quietly when no Animator was assigned or found.
        if (StartAnimator == null)
        {
            return;
        }

  
        StartAnimator.SetTrigger("Running");

    }

    public void HideNewBestAnimation()
    {
        // Returns quietly when no Animator was assigned or found; else cancels Show's trigger.
        if (StartAnimator == null)
        {
            return;
        }
        StartAnimator.ResetTrigger("Running");
       
    }


}
