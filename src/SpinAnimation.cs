using UnityEngine;

/// <summary>
/// Plays the spin wheel's animation on request.
/// </summary>
public class SpinAnimation : MonoBehaviour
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

    public void ShowSpinAnimation()
    {
        // Returns quietly when no Animator was assigned or found.
        if (StartAnimator == null)
        {
            return;
        }

        StartAnimator.SetTrigger("Running");
    }
}
