/*
 * Forwards UI button clicks to the shared Constant instance; the video button also registers a
 * 1000-coin reward before opening the video.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyButtonClick : MonoBehaviour
{
    static UnityEngine.Events.UnityAction ck;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void onExitClick() {
        Constant.instance.exit();
    }

    public void onJumpGameClick() {
        Constant.instance.jumpGame();
    }

    public void onYSClick() {
        Constant.instance.clickYS();
    }

    public void onAddVideo() {
        //播放广告，播放后领取奖励
        Constant.instance.videoRewarded.RemoveAllListeners();
        Constant.instance.videoRewarded.AddListener(() =>
        {
            DataManager.Instance.AddCoins(1000);           
        });
        Constant.instance.openVideo();
    }
}
