/*
 * Shows five heart images and animates away the ones lost. Start collects the child Images and
 * resets all five to full size, and SetLife plays a grow, settle and shrink-to-zero sequence on
 * each heart between the new count and the old one.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LifeEffect : MonoBehaviour
{
    private Image[] heartSprites;
    private int life = 5;

    void Start()
    {
        heartSprites = GetComponentsInChildren<Image>();
        InitLife();
    }

    public void InitLife()
    {
        life = 5;
        for (var i = 0; i < 5; i++)
        {
            var sprite = heartSprites[i];
            var trans = sprite.transform;
            trans.localScale = Vector3.one;
            sprite.enabled = true;
        }
    }

    public void SetLife(int val)
    {
        // When val is not below life, no heart animates, yet life still becomes val; hearts come
        // back only through InitLife.
        var heart = life - val;
        if (heart > 0)
        {
            // Animates each heart from index val up to the old life, so dropping from 5 to 3
            // pops hearts 3 and 4.
            for (var i = val; i < life; i++)
            {
                var sprite = heartSprites[i];
                var trans = sprite.transform;
                trans.localScale = Vector3.one;

                var s = DOTween.Sequence();
                s.Append(trans.DOScale(Vector3.one * 1.2f, 0.1f).SetEase(Ease.InOutQuad));
                s.Append(trans.DOScale(Vector3.one * 1.0f, 0.2f).SetEase(Ease.InOutQuad));
                s.Append(trans.DOScale(Vector3.zero, 0.2f).SetEase(Ease.InOutQuad));
                s.Play();
            }
        }
        life = val;
    }

    void Update()
    {

    }
}
