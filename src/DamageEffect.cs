/*
 * Flashes a child Image as a hit effect: DrawEffect tweens a counter from 0 to 100 in 0.3 s, and
 * each update toggles the image between black and transparent.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DamageEffect : MonoBehaviour {

    private Image sprite;

    public  float tweenValue;
	// Use this for initialization
	void Start () {
        sprite = this.GetComponentInChildren<Image>();
        sprite.enabled = false;
        tweenValue = 0;
	}

    void OnUpdateDrawEffect()
    {
        // Bands of 10 alternate: 25 gives 2 % 2 = 0 (black), 37 gives 1 (transparent), and the
        // final 100 lands on black.
        int index = (int)(tweenValue / 10) % 2;
            sprite.color = index == 0 ? Color.black : new Color(1, 1, 1, 0);
    }

    void OnDoneDrawEffect()
    {
        sprite.color = Color.black;
        sprite.enabled = false;
    }



    //伤害特效的方法
    public void DrawEffect()
    {
        tweenValue = 0;
        sprite.enabled = true;
        sprite.color = Color.black;

        DOTween.To(_ =>
        {
            tweenValue = _;
        }, 0, 100, 0.3f)
        .SetEase(Ease.Linear)
        .OnUpdate(OnUpdateDrawEffect)
        .OnComplete(OnDoneDrawEffect); 
    }

    // Update is called once per frame
    void Update () {
		
	}
}
