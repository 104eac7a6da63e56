using UnityEngine;

/// <summary>
/// Plays the in-game running animation on request.
/// </summary>
public class MainGameAnimtion : MonoBehaviour
{

    public Animator MaingameAnimator;

    // Use this for initialization
    void Start()
    {
        if (MaingameAnimator == null)
        {
            MaingameAnimator = GetComponent<Animator>();
        }
    }


    public void ShowMaingameAnimation()
    {

        // Returns quietly when no Animator was assigned or found.
        if (MaingameAnimator == null)
        {
            return;
        }


        MaingameAnimator.SetTrigger("Running");

    }


    public void HideMaingameAnimation()
    {
        // Returns quietly when no Animator was assigned or found; else cancels Show's trigger.
        if (MaingameAnimator == null)
        {
            return;
        }
        MaingameAnimator.ResetTrigger("Running");

    }


}
