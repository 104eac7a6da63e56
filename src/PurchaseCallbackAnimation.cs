using UnityEngine;

/// <summary>
/// Plays the animation that thanks the player for a coin pack; stateIAP names the pack.
/// </summary>
public class PurchaseCallbackAnimation : MonoBehaviour
{
    public static PurchaseCallbackAnimation THIS;

    public GameIAPstate stateIAP;
    public Animator StartAnimator;

    // Use this for initialization
    void Start()
    {
        THIS = this;
        if (StartAnimator == null)
        {
            StartAnimator = GetComponent<Animator>();
        }
    }

    public void ShowPurchaseAnimation()
    {
        // Returns quietly when no Animator was assigned or found.
        if (StartAnimator == null)
        {
            return;
        }

        StartAnimator.SetTrigger("Running");
    }
}
