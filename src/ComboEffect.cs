/*
 * Pops up a combo counter on the child "Label": each SetCombo restarts a scale bounce and hides
 * the label when the bounce ends.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ComboEffect : MonoBehaviour {

    private Transform comboTr;
    private Text comboLabel;
    private string comboTweenId = "连击";

    // Use this for initialization
    void Start () {

        comboTr = transform;
        comboLabel = comboTr.Find("Label").GetComponent<Text>();
        comboLabel.enabled = false;
    }

    void OnDoneCombo()
    {
        comboLabel.enabled = false;
    }
    public void SetCombo(int val)
    {
        // Completing the previous sequence fires its OnDoneCombo, which is why the label is
        // enabled again only after this line.
        DOTween.Complete(comboTweenId);
        comboTr.localScale = Vector3.one * 0.1f;
        comboLabel.text = val + " 连击";
        comboLabel.enabled = true;

        Sequence sq = DOTween.Sequence().SetId(comboTweenId).OnComplete(OnDoneCombo);
        sq.Append(comboTr.DOScale(Vector3.one * 1.2f, 0.1f)
            .SetEase(Ease.InOutQuad)
            .SetId(comboTweenId));

        // Scale runs from 0.1 to 1.2 in 0.1 s, then settles to 1 over 1 s, so the label shows for
        // 1.1 s.
        sq.Append(comboTr.DOScale(Vector3.one * 1f, 1f)
            .SetEase(Ease.InOutQuad)
            .SetId(comboTweenId));

        sq.Play();
    }
    // Update is called once per frame
    void Update () {
		
	}
}
