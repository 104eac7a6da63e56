using UnityEngine;

/// <summary>
/// Plays the start animation of a run on request.
/// </summary>
public class StartAnimation : MonoBehaviour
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

    public void ShowStartAnimation()
    {
        // Returns quietly when no Animator was assigned or found.
        if (StartAnimator == null)
        {
            return;
        }

        StartAnimator.SetTrigger("Running");
    }
}
