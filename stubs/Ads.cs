// Stand-in for the ad services (Constant and AdmobBannerController): no ads are shown; each call
// writes a line naming itself, exit quits through Application.Quit, and openVideo reports the
// video as watched through videoRewarded at the end of the frame.
using System;
using UnityEngine;
using UnityEngine.Events;

public class Constant
{
    public static Constant instance = new Constant();
    public UnityEvent videoRewarded = new UnityEvent();

    public void openInsert(int slot) { Console.WriteLine("[ad] openInsert " + slot); }

    public void openInsertVO(int slot) { Console.WriteLine("[ad] openInsertVO " + slot); }

    public void openInsertOP(int slot) { Console.WriteLine("[ad] openInsertOP " + slot); }

    public void exit() { Application.Quit(); }

    public void jumpGame() { Console.WriteLine("[ad] jumpGame"); }

    public void clickYS() { Console.WriteLine("[ad] clickYS"); }

    bool videoPlaying;

    /// <summary>The video plays to its end within the frame; taps while it plays open no other.</summary>
    public void openVideo()
    {
        Console.WriteLine("[ad] openVideo");
        if (videoPlaying) return;
        videoPlaying = true;
        Engine.endOfFrame += () =>
        {
            videoPlaying = false;
            videoRewarded.Invoke();
        };
    }
}

public class AdmobBannerController
{
    public static AdmobBannerController Instance = new AdmobBannerController();

    public void ShowInterstitial() { Console.WriteLine("[ad] ShowInterstitial"); }
}
