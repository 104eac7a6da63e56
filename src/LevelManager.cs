/*
 * Drives the game's screen flow within one scene. Start publishes this instance as THIS and hides
 * the weapons, the enemy and the home reward widgets, then runs either the home intro or the
 * Ready-Go countdown, chosen by the static CheckReplay, which survives scene reloads. Buttons call
 * public methods that play a click and start a coroutine: it fires the child Animator's In
 * trigger, waits one second, swaps which screen objects are active and fires Out, setting
 * gameState before and after. Two waiters watch gameState, starting menu music on HomeScene and
 * the game-over panel on GameOver. Going home or replaying reloads the active scene instead of
 * resetting objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Set to the newest instance in Start; the WaitUntil conditions below read gameState through
    /// it rather than through this.
    /// </summary>
    public static LevelManager THIS;

    /// <summary>
    /// Holds WaitForPopup while a transition animation runs, then the state of the screen shown;
    /// WaitForDead and WaitForPlayMusicHome poll it every frame.
    /// </summary>
    public GameState gameState;
    //Active object
    public GameObject HomeScene;
    public GameObject ReadyScene;
    public GameObject MainScene;
    public GameObject SpinGameScene;
    //Popup
    public GameObject ExitPopup;
    public GameObject VideoAdsPopup;
    public GameObject OptionPopup;
    public GameObject ShopPopup;
    public GameObject SpecialShopPopup;
    public GameObject GameOver;
    //GetReady
    public GameObject ReadyText;
    public GameObject GoText;

    //MainScene
    public GameObject Enemy;
    public GameObject StartAnimation;

    /// <summary>
    /// Static, so it outlives scene reloads: 0 makes Start run the home intro, any other value the
    /// Ready countdown. LoadHome sets 0 and LoadReady sets 1; Replay leaves it alone, so a replay
    /// repeats whichever opening last ran.
    /// </summary>
    public static int CheckReplay;

    //HomeSceneCheck
    //DailyRewardButton
    public Button DailyRewardBtn;
    public GameObject TimeObj;
    public GameObject GiftObj;

    //FreeSprinButton
    public Button FreeRewardBtn;
    public GameObject FreeTimeObj;
    public GameObject FreeGiftObj;
    public GameObject FreeCountObj;

    //GameOver
    public GameObject NewBestScore;
    public GameObject NewBestDistance;


    /// <summary>
    /// Cached in Start for the intro triggers; the transition coroutines below fetch an Animator
    /// again through the object named LevelManager.
    /// </summary>
    private Animator animconvert;

    /// <summary>
    /// Index 0 to 4 of the gameplay track picked for this run.
    /// </summary>
    public int RandomIntMusic;

    //tut
    public GameObject myguide1;   //move
    public GameObject myguide2;   //gift
    /// <summary>
    /// Seconds of unpaused play counted by Update; Time.deltaTime is zero while timeScale is 0, so
    /// time spent paused or in a guide is not counted.
    /// </summary>
    private float mytime = 0.0f;

    /// <summary>
    /// Starts true so the guide timer idles on the home screen; InLoadReplay and Replay clear it,
    /// and ShowFinish sets it again.
    /// </summary>
    bool isgameover = true;


    void Start()
    {
        NewBestScore.SetActive(false);
        NewBestDistance.SetActive(false);
        THIS = this;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);
        // The weapon sprites stay hidden until ShowPlayer or LoadMainScene re-enables them;
        // GameObject.Find only finds active objects, so these three must be active in the scene.
        GameObject.Find("PlayerWeapon1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("PlayerWeapon2").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("PlayerWeapon3").GetComponent<SpriteRenderer>().enabled = false;
        StartAnimation.SetActive(false);
        Enemy.SetActive(false);

        animconvert = GetComponentInChildren<Animator>();

        // Chooses the opening after a scene load from the static flag; see CheckReplay.
        if (CheckReplay == 0)
            StartCoroutine(InLoadScene());
        else
            StartCoroutine(InLoadReplay());

        // Both waiters start on every scene load, and each acts at most once, when gameState first
        // reaches its target state.
        StartCoroutine(WaitForPlayMusicHome());
        StartCoroutine(WaitForDead());

       
    }

    public IEnumerator WaitForDead()
    {
        // WaitUntil tests the condition once per frame; the 0.5 s Invoke delay runs on scaled
        // time, so it stalls while timeScale is 0.
        yield return new WaitUntil(() => THIS.gameState == GameState.GameOver);

        Invoke("ShowFinish", 0.5f);
    }

    /// <summary>
    /// Shows the game-over panel with both record objects; half a second later NewBest decides
    /// which record animations to play. Setting isgameover stops the guide timer.
    /// </summary>
    public void ShowFinish()
    {
        SoundController.Sound.PopupShow();
        NewBestScore.SetActive(true);
        NewBestDistance.SetActive(true);
        GameOver.SetActive(true);
        Invoke("NewBest", .5f);

        Debug.Log("insert 结束");
        Constant.instance.openInsert(0);
        Constant.instance.openInsertVO(2);
        Constant.instance.openInsertOP(3);
        isgameover = true;
    }

    /// <summary>
    /// Reads the two Player2D flags, where 1 means a new record. Both set: the score animation
    /// plays now and the distance one 0.5 s later. Only score: the score animation plays. Only
    /// distance: checkNewBestDistance runs at once. Neither, or any value other than 0 or 1:
    /// nothing happens.
    /// </summary>
    public void NewBest()
    {
        if (Player2D.checkNewBestScore == 1 && Player2D.checkNewBestDistance == 1)
        {
            GameObject.FindObjectOfType<NewBestScoreAnimation>().ShowNewBestAnimation();
            SoundController.Sound.NewBest();
            Invoke("checkNewBestDistance", 0.5f);
        }

        if (Player2D.checkNewBestScore == 0 && Player2D.checkNewBestDistance == 1)
        {

            checkNewBestDistance();
        }

        if (Player2D.checkNewBestScore == 1 && Player2D.checkNewBestDistance == 0)
        {
            GameObject.FindObjectOfType<NewBestScoreAnimation>().ShowNewBestAnimation();
            SoundController.Sound.NewBest();
        }

        if (Player2D.checkNewBestScore == 0 && Player2D.checkNewBestDistance == 0)
        {
            return;
        }

    }
    public void ShowAds()
    {
        AdmobBannerController.Instance.ShowInterstitial();

    }
    /// <summary>
    /// Plays the record sound whatever the flag, but plays the distance animation only when
    /// checkNewBestDistance is 1.
    /// </summary>
    public void checkNewBestDistance()
    {
        SoundController.Sound.NewBest();
        if (Player2D.checkNewBestDistance == 1)
        {
            GameObject.FindObjectOfType<NewBestDistanceAnimation>().ShowNewDistanceAnimation();
        }
    }
    /// <summary>
    /// Setting timeScale to 0 freezes everything driven by scaled time, including Effect movement,
    /// WaitForSeconds and Invoke, until ResumeBtn sets it back to 1.
    /// </summary>
    public void PauseMenuShow()
    {
        Time.timeScale = 0.0f;
        gameState = GameState.Paused;

        Debug.Log("insert 暂停");
        Constant.instance.openInsert(0);
        Constant.instance.openInsertVO(2);
        Constant.instance.openInsertOP(3); 
    }

    public void ResumeBtn()
    {
        Constant.instance.openInsertOP(0);
        Constant.instance.openInsertVO(2);

        gameState = GameState.MainScene;
        Time.timeScale = 1.0f;
        SoundController.Sound.ClickBtn();
        
    }

    /// <summary>
    /// Starts menu music the first time gameState becomes HomeScene, which InLoadScene does after
    /// its one-second intro.
    /// </summary>
    public IEnumerator WaitForPlayMusicHome()
    {

        yield return new WaitUntil(() => THIS.gameState == GameState.HomeScene);
        MusicController.Music.BG_menu();
    }

    /// <summary>
    /// Home intro: the First trigger plays while the state is WaitForPopup. After one second the
    /// Out trigger reveals the home screen, both reward buttons and their widgets come back on, and
    /// the state becomes HomeScene.
    /// </summary>
    public IEnumerator InLoadScene()
    {
        gameState = GameState.WaitForPopup;


        animconvert.SetTrigger("First");
        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);

        animconvert.SetTrigger("Out");
        HomeScene.SetActive(true);
        SpinGameScene.SetActive(false);
        gameState = GameState.HomeScene;
        DailyRewardBtn.interactable = true;
        TimeObj.SetActive(true);
        GiftObj.SetActive(true);
        FreeRewardBtn.interactable = true;
        FreeTimeObj.SetActive(true);
        FreeGiftObj.SetActive(true);
        FreeCountObj.SetActive(true);
        SoundController.Sound.WaitOpen();


    }

    /// <summary>
    /// Countdown for a replay: 1.2 s of Ready, then 0.3 s of Go, then the run animations start.
    /// ShowPlayer follows 0.5 s later to set MainScene and reveal the weapons and enemy. The home
    /// reward controls stay disabled for the run.
    /// </summary>
    public IEnumerator InLoadReplay()
    {
        gameState = GameState.GetReady;
        SoundController.Sound.SoundGetReady();
        ReadyScene.SetActive(true);
        ReadyText.SetActive(true);
        GoText.SetActive(false);
        yield return new WaitForSeconds(1.2f);
        SoundController.Sound.SoundGo();
        ReadyText.SetActive(false);
        GoText.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        GameObject.FindObjectOfType<MainGameAnimtion>().ShowMaingameAnimation();
        ReadyScene.SetActive(false);
        StartAnimation.SetActive(true);
        GameObject.FindObjectOfType<StartAnimation>().ShowStartAnimation();
        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);
        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);
        
        // The integer overload of Random.Range excludes its upper bound, so the result is 0 to 4
        // and exactly one of the five tracks plays.
        RandomIntMusic = UnityEngine.Random.Range(0, 5);
        if (RandomIntMusic == 0)
        {
            MusicController.Music.BG_play1();
        }
        else if (RandomIntMusic == 1)
        {
            MusicController.Music.BG_play2();
        }
        else if (RandomIntMusic == 2)
        {
            MusicController.Music.BG_play3();
        }
        else if (RandomIntMusic == 3)
        {
            MusicController.Music.BG_play4();
        }
        else if (RandomIntMusic == 4)
        {
            MusicController.Music.BG_play5();
        }


        // Lets Update start counting toward the first guide.
        isgameover = false;

        Invoke("ShowPlayer", 0.5f);

    }

    /// <summary>
    /// Same steps as InLoadReplay, but with 0.7 s and 0.5 s waits and the Go sound after the second
    /// wait; it does not clear isgameover, so the guide timer stays as it was.
    /// </summary>
    public IEnumerator ReadyToMain()
    {
        gameState = GameState.GetReady;
        SoundController.Sound.SoundGetReady();
        ReadyScene.SetActive(true);
        ReadyText.SetActive(true);
        GoText.SetActive(false);
        yield return new WaitForSeconds(0.7f);

        ReadyText.SetActive(false);
        GoText.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        SoundController.Sound.SoundGo();
        GameObject.FindObjectOfType<MainGameAnimtion>().ShowMaingameAnimation();
        ReadyScene.SetActive(false);
        StartAnimation.SetActive(true);
        GameObject.FindObjectOfType<StartAnimation>().ShowStartAnimation();
        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);
        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);
        
        RandomIntMusic = UnityEngine.Random.Range(0, 5);
        if (RandomIntMusic == 0)
        {
            MusicController.Music.BG_play1();
        }
        else if (RandomIntMusic == 1)
        {
            MusicController.Music.BG_play2();
        }
        else if (RandomIntMusic == 2)
        {
            MusicController.Music.BG_play3();
        }
        else if (RandomIntMusic == 3)
        {
            MusicController.Music.BG_play4();
        }
        else if (RandomIntMusic == 4)
        {
            MusicController.Music.BG_play5();
        }
        Invoke("ShowPlayer", 0.5f);
    }



    /// <summary>
    /// Adds scaled frame time while a run is on. Once 20 s accumulate, for example 1000 frames of
    /// 0.02 s, the first guide opens, the game pauses and the count restarts from zero.
    /// </summary>
    void Update()
    {
        if (isgameover == false)
        {
            mytime += Time.deltaTime;
        }

        if (mytime >= 20.0f && isgameover == false)
        {
            showGuide1();
            mytime = 0.0f;
        }
    }

    /// <summary>
    /// Pauses the game under the first guide; showGuide2 swaps it for the second, and only
    /// hideGuide2 restores timeScale to 1, so without it the game stays frozen.
    /// </summary>
    public void showGuide1()
    {
        myguide1.SetActive(true);
        Time.timeScale = 0.0f;
    }

    public void showGuide2()
    {
        myguide1.SetActive(false);
        myguide2.SetActive(true);
        Constant.instance.openInsertOP(4);
    }

    public void hideGuide2()
    {
        myguide2.SetActive(false);
        Time.timeScale = 1.0f;
    }


    /// <summary>
    /// End of the countdown: switches to MainScene and shows the weapons and enemy hidden in Start.
    /// </summary>
    public void ShowPlayer()
    {
        gameState = GameState.MainScene;
        GameObject.Find("PlayerWeapon1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("PlayerWeapon2").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("PlayerWeapon3").GetComponent<SpriteRenderer>().enabled = true;
        Enemy.SetActive(true);
    }

    public void Click()
    {
        SoundController.Sound.ClickBtn();
    }

    /// <summary>
    /// Returns to the home screen through CloseBtnIE, the same path as VideoAdNoBtn and
    /// BackToHomeBtn.
    /// </summary>
    public void ExitNoBtn()
    {
        SoundController.Sound.ClickBtn();
        StartCoroutine(CloseBtnIE());
    }
    public void ExitYesBtn()
    {
        SoundController.Sound.ClickBtn();
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }
    /// <summary>
    /// Closing the options or the shop goes through CloseBtnIEADS, whose steps match CloseBtnIE.
    /// </summary>
    public void OptionCloseBtn()
    {
        Constant.instance.openInsertVO(1);
        Constant.instance.openInsertOP(0);

        SoundController.Sound.ClickBtn();
        StartCoroutine(CloseBtnIEADS());
    }

    public void VideoAdNoBtn()
    {
        SoundController.Sound.ClickBtn();
        StartCoroutine(CloseBtnIE());
 
    }

    public void ShopCloseBtn()
    {
        Constant.instance.openInsertVO(1);
        Constant.instance.openInsertOP(0);
        SoundController.Sound.ClickBtn();
        StartCoroutine(CloseBtnIEADS());
    }

    public void BackToHomeBtn()
    {
        Constant.instance.openInsertVO(1);
        SoundController.Sound.ClickBtn();
        StartCoroutine(CloseBtnIE());
        Constant.instance.openInsertOP(0);
    }

    /// <summary>
    /// timeScale is global and survives a scene load, so it is reset here in case the game was
    /// paused. LoadScene completes on a later frame, so the calls after it still run on this
    /// instance.
    /// </summary>
    public void LoadHome()
    {
        Time.timeScale = 1;
        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);
        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);
        
        CheckReplay = 0;
        SoundController.Sound.ClickBtn();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        Debug.Log("banner 返回菜单");
        Constant.instance.openInsertVO(1);
        Constant.instance.openInsertOP(0);
    }

    /// <summary>
    /// CheckReplay is set after LoadScene yet still takes effect, because the new scene's Start
    /// runs only after the load completes on a later frame.
    /// </summary>
    public void LoadReady()
    {
        SoundController.Sound.ClickBtn();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        CheckReplay = 1;

        Debug.Log("banner 开始游戏");
        Constant.instance.openInsertVO(2);
        Constant.instance.openInsertOP(0);
    }

    /// <summary>
    /// Enters play directly, without the Ready countdown.
    /// </summary>
    public void LoadMain()
    {
        StartCoroutine(LoadMainScene());
    }

    public void LoadExit()
    {
        SoundController.Sound.ClickBtn();
        Constant.instance.exit();
    }

    public void LoadVideoAds()
    {
        SoundController.Sound.ClickBtn();
        StartCoroutine(LoadVideoAdsPopup());
    }

    public void LoadOption()
    {
        SoundController.Sound.ClickBtn();
        StartCoroutine(LoadOptionPopup());
        Debug.Log("insert 设置");
        Constant.instance.openInsert(0);
        Constant.instance.openInsertVO(1);
        Constant.instance.openInsertOP(0);
    }

    public void LoadShop()
    {
        SoundController.Sound.ClickBtn();
        StartCoroutine(LoadShopPopup());
        Debug.Log("insert 商店");
        Constant.instance.openInsert(0);
        Constant.instance.openInsertVO(1);
        Constant.instance.openInsertOP(0);
    }

    public void LoadSpecialShop()
    {
        SoundController.Sound.ClickBtn();
        StartCoroutine(LoadSpecialShopPopup());
    }

    public void LoadSpinGame()
    {
        SoundController.Sound.ClickBtn();
        StartCoroutine(LoadSpinGameScene());
    }
    /// <summary>
    /// Reloads the scene without touching CheckReplay or timeScale; the gameState and isgameover
    /// set here belong to the instance being unloaded.
    /// </summary>
    public void Replay()
    {
        gameState = GameState.MainScene;
        SoundController.Sound.ClickBtn();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        Constant.instance.openInsertVO(2);
        Constant.instance.openInsertOP(0);

        isgameover = false;
    }

    /// <summary>
    /// Shared return-to-home transition: In trigger, a one-second wait on scaled time, home screen
    /// and reward controls back on, Out trigger, HomeScene state, then menu music.
    /// </summary>
    private IEnumerator CloseBtnIE()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();
        gameState = GameState.WaitForPopup;

        animConvert.SetTrigger("In");
        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);
        HomeScene.SetActive(true);
        DailyRewardBtn.interactable = true;
        TimeObj.SetActive(true);
        GiftObj.SetActive(true);
        FreeRewardBtn.interactable = true;
        FreeTimeObj.SetActive(true);
        FreeGiftObj.SetActive(true);
        FreeCountObj.SetActive(true);
        animConvert.SetTrigger("Out");
        gameState = GameState.HomeScene;
        SoundController.Sound.WaitOpen();
        MusicController.Music.BG_menu();
    }
    /// <summary>
    /// Same steps as CloseBtnIE; used by the option and shop close buttons.
    /// </summary>
    private IEnumerator CloseBtnIEADS()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();
        gameState = GameState.WaitForPopup;

        animConvert.SetTrigger("In");
        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);
        HomeScene.SetActive(true);
        DailyRewardBtn.interactable = true;
        TimeObj.SetActive(true);
        GiftObj.SetActive(true);
        FreeRewardBtn.interactable = true;
        FreeTimeObj.SetActive(true);
        FreeGiftObj.SetActive(true);
        FreeCountObj.SetActive(true);
        animConvert.SetTrigger("Out");
        gameState = GameState.HomeScene;
        SoundController.Sound.WaitOpen();
        MusicController.Music.BG_menu();
    }

    /// <summary>
    /// Deactivates StartAnimation and finishes after one frame.
    /// </summary>
    private IEnumerator HideStartAnimation()
    {
        StartAnimation.SetActive(false);
        yield return 0;
    }

    /// <summary>
    /// Same sequence as CloseBtnIE, except that the trigger and sound fire before gameState moves
    /// to WaitForPopup.
    /// </summary>
    private IEnumerator LoadHomeScene()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();
        animConvert.SetTrigger("In");
        SoundController.Sound.WaitClose();

        gameState = GameState.WaitForPopup;
        yield return new WaitForSeconds(1f);
        HomeScene.SetActive(true);
        DailyRewardBtn.interactable = true;
        TimeObj.SetActive(true);
        GiftObj.SetActive(true);
        FreeRewardBtn.interactable = true;
        FreeTimeObj.SetActive(true);
        FreeGiftObj.SetActive(true);
        FreeCountObj.SetActive(true);
        animConvert.SetTrigger("Out");
        gameState = GameState.HomeScene;
        SoundController.Sound.WaitOpen();
        MusicController.Music.BG_menu();
    }

    /// <summary>
    /// Shows only the ready screen after the transition and sets GetReady; the countdown in
    /// InLoadReplay and ReadyToMain is not run here.
    /// </summary>
    private IEnumerator LoadReadyScene()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();
        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");
        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);
        ReadyScene.SetActive(true);
        animConvert.SetTrigger("Out");
        gameState = GameState.GetReady;
        SoundController.Sound.WaitOpen();
    }

    /// <summary>
    /// Transition straight into play: after the one-second wait it starts the run animation and
    /// reveals the weapons and enemy, then sets MainScene itself instead of going through
    /// ShowPlayer.
    /// </summary>
    private IEnumerator LoadMainScene()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();
        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");
        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);

        GameObject.FindObjectOfType<MainGameAnimtion>().ShowMaingameAnimation();

        GameObject.Find("PlayerWeapon1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("PlayerWeapon2").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("PlayerWeapon3").GetComponent<SpriteRenderer>().enabled = true;
        Enemy.SetActive(true);
        animConvert.SetTrigger("Out");
        gameState = GameState.MainScene;
        SoundController.Sound.WaitOpen();
    }

    /// <summary>
    /// The reward controls are hidden while the transition covers the screen and turned back on
    /// with the spin screen; its animation and music start after the Out trigger.
    /// </summary>
    private IEnumerator LoadSpinGameScene()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();
        gameState = GameState.WaitForPopup;
        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);
        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);
        animConvert.SetTrigger("In");
        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);
        SpinGameScene.SetActive(true);
        animConvert.SetTrigger("Out");
        GameObject.FindObjectOfType<SpinAnimation>().ShowSpinAnimation();
        gameState = GameState.SpinGameScene;
        DailyRewardBtn.interactable = true;
        TimeObj.SetActive(true);
        GiftObj.SetActive(true);
        FreeRewardBtn.interactable = true;
        FreeTimeObj.SetActive(true);
        FreeGiftObj.SetActive(true);
        FreeCountObj.SetActive(true);
        SoundController.Sound.WaitOpen();
        MusicController.Music.BG_Spin();

    }
    /// <summary>
    /// The home screen and reward controls are hidden before the wait, under the In animation, and
    /// the popup appears after it; gameState becomes OptionPopup only once the popup is visible.
    /// </summary>
    private IEnumerator LoadOptionPopup()
    {

        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();
        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");
        HomeScene.SetActive(false);
        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);
        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);
        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);
        OptionPopup.SetActive(true);
        animConvert.SetTrigger("Out");
        gameState = GameState.OptionPopup;
        SoundController.Sound.WaitOpen();

    }
    private IEnumerator LoadShopPopup()
    {

        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();
        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");
        HomeScene.SetActive(false);
        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);
        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);
        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);
        ShopPopup.SetActive(true);
        animConvert.SetTrigger("Out");
        gameState = GameState.ShopPopup;
        SoundController.Sound.WaitOpen();


    }


    /// <summary>
    /// Ends in the ShopPopup state, the same value the ordinary shop uses.
    /// </summary>
    private IEnumerator LoadSpecialShopPopup()
    {

        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();
        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");
        HomeScene.SetActive(false);
        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);
        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);
        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);
        SpecialShopPopup.SetActive(true);
        animConvert.SetTrigger("Out");
        gameState = GameState.ShopPopup;
        SoundController.Sound.WaitOpen();


    }

    /// <summary>
    /// Same popup transition, ending with VideoAdsPopup active and the state set to VideoAdsPopup.
    /// </summary>
    private IEnumerator LoadVideoAdsPopup()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();
        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");
        HomeScene.SetActive(false);
        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);
        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);
        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);
        VideoAdsPopup.SetActive(true);
        animConvert.SetTrigger("Out");
        gameState = GameState.VideoAdsPopup;
        SoundController.Sound.WaitOpen();
    }

    /// <summary>
    /// Same hide-and-wait sequence as the other popup loaders, ending in the ExitPopup state.
    /// </summary>
    private IEnumerator LoadExitPopup()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();
        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");
        HomeScene.SetActive(false);
        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);
        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);
        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);
        animConvert.SetTrigger("Out");
        gameState = GameState.ExitPopup;

        SoundController.Sound.WaitOpen();
    }
}
