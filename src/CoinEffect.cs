/*
 * Drives the coin label at "1MainScene/Coin/Label", either setting it directly or counting from
 * the previous value to the new one with a DOTween tween.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CoinEffect : MonoBehaviour {

    Text CoinsLabel;
    public int coin;
    public float tweenCoin;  
    string CoinTweenId = "coins";

    // Use this for initialization
    void Start () {
        CoinsLabel = GameObject.Find("1MainScene/Coin/Label").GetComponent<UnityEngine.UI.Text>();

    
        SetCoin(0, false);
    }

    void UpdateTweenCoin()
    {
        CoinsLabel.text = tweenCoin.ToString("#,##0");
    }
    public void SetCoin(int val, bool isTween)
    {
        if (CoinsLabel == null)
        {
            return;
        }
       
        // The old value becomes the tween start, so SetCoin(500, true) after coin was 200 counts
        // from 200 to 500 over 0.1 s.
        tweenCoin = coin;
        coin = val;

        if(isTween)
        {
            // Finishing the previous "coins" tween first keeps two tweens from writing the label
            // together.
            DOTween.Complete(CoinTweenId);
            DOTween.To(_ => {
                tweenCoin = _;
               
            },tweenCoin,val,0.1f)
            .SetEase(Ease.Linear)
            .OnUpdate(UpdateTweenCoin)
            .SetId(CoinTweenId);
        }
        else
        {
            CoinsLabel.text = val.ToString("#,##0");
        }
        
    }
}
