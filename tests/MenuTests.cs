/*
 * Checks the menu flow kept by LevelManager: the opening fade into the home screen, the ways into
 * and out of a run, pause, the timed guides, game over with its records, the popup screens, exit,
 * rewarded video, screenshot sharing and the remote offer switches. Tests begin either from
 * Play.Start, which reaches the home screen by about 1.1 s, or from Play.Run for a run already in
 * MainScene. Menu actions are sent through Play.Do as "LevelManager <method>" commands, and each
 * state change is read from Level.gameState only after waiting past its fade.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Shorthand for the LevelManager instance kept in its static THIS field.
    /// </summary>
    static LevelManager Level { get { return LevelManager.THIS; } }

    [Fact]
    public void OpeningFadesIntoTheHomeMenu()
    {
        Play.Start();
        // Half a second in, the opening is still fading in WaitForPopup; by 1.1 s it is in
        // HomeScene with the reward buttons enabled, the fade animator in Out and the menu music
        // logged exactly once.
        Play.Wait(0.5f);
        Assert.Equal(GameState.WaitForPopup, Level.gameState);
        Play.Wait(0.6f);
        Assert.Equal(GameState.HomeScene, Level.gameState);
        Assert.True(Level.HomeScene.activeSelf);
        Assert.True(Level.DailyRewardBtn.interactable && Level.FreeRewardBtn.interactable);
        Assert.True(Level.TimeObj.activeSelf && Level.GiftObj.activeSelf && Level.FreeCountObj.activeSelf);
        Assert.Equal("Out", Play.Get<Animator>("Fade").state);
        Assert.Equal(1, Play.Count("[sound] BG_menu (loop)"));
    }

    [Fact]
    public void LoadReadyReloadsIntoTheCountdownAndTheRun()
    {
        Play.Start();
        Play.Wait(1.1f);
        // LoadReady sets CheckReplay to 1 and shows the ready text in GetReady; after the
        // countdown the go sound and play music are logged while still in GetReady, and only about
        // 2.1 s after the command does the state become MainScene with the weapon sprite and
        // enemies shown.
        Play.Do("LevelManager LoadReady");
        Play.Wait(0.1f);
        Assert.Equal(1, LevelManager.CheckReplay);
        Assert.Equal(GameState.GetReady, Level.gameState);
        Assert.True(Level.ReadyText.activeInHierarchy);
        Assert.False(Level.HomeScene.activeSelf);
        Play.Wait(1.5f);
        Assert.Contains("[sound] SoundGo", Play.Output);
        Assert.Contains("[sound] BG_play", Play.Output);
        Assert.Equal("Running", Play.Get<Animator>("StartAnimation").state);
        Assert.Equal("Running", Play.Get<Animator>("MainGameAnimtion").state);
        Assert.False(Level.DailyRewardBtn.interactable);
        Assert.Equal(GameState.GetReady, Level.gameState);
        Play.Wait(0.5f);
        Assert.Equal(GameState.MainScene, Level.gameState);
        Assert.True(Play.Get<SpriteRenderer>("PlayerWeapon1").enabled);
        Assert.True(Level.Enemy.activeSelf);
    }

    [Theory]
    [InlineData("LevelManager LoadMain")]
    [InlineData("LevelManager ReadyToMain")]
    public void OtherWaysIntoTheRunShowThePlayer(string command)
    {
        Play.Start();
        Play.Wait(1.1f);
        // LoadMain and ReadyToMain each reach MainScene within 2 s with the PlayerWeapon3 sprite
        // and the enemies shown.
        Play.Do(command);
        Play.Wait(2f);
        Assert.Equal(GameState.MainScene, Level.gameState);
        Assert.True(Play.Get<SpriteRenderer>("PlayerWeapon3").enabled);
        Assert.True(Level.Enemy.activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndResumeStartsIt()
    {
        Play.Run();
        Play.Do("LevelManager PauseMenuShow");
        // Time.time is sampled right after pausing; it must not move during the paused second and
        // must advance by more than 0.9 s in the second after ResumeBtn.
        float paused = Time.time;
        Play.Wait(1f);
        Assert.Equal(GameState.Paused, Level.gameState);
        Assert.Equal(paused, Time.time);
        Play.Do("LevelManager ResumeBtn");
        Play.Wait(1f);
        Assert.Equal(GameState.MainScene, Level.gameState);
        Assert.True(Time.time > paused + 0.9f);
    }

    [Fact]
    public void GuidesShowAfterTwentySecondsOfPlay()
    {
        Play.Run();
        Player2D.isSpecial = true;
        Play.Wait(19f);
        // The first guide is still hidden at 19 s of play and shown at 20 s with Time.timeScale 0;
        // showGuide2 swaps it for the second guide, and hideGuide2 closes that and sets timeScale
        // back to 1.
        Assert.False(Level.myguide1.activeSelf);
        Play.Wait(1f);
        Assert.True(Level.myguide1.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Play.Do("LevelManager showGuide2");
        Assert.False(Level.myguide1.activeSelf);
        Assert.True(Level.myguide2.activeSelf);
        Play.Do("LevelManager hideGuide2");
        Assert.False(Level.myguide2.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void GameOverShowsTheRecordsThenReplaysOrGoesHome()
    {
        Player2D player = Play.Run("EnemyNormalManager");
        // With only walkers active the player loses every life within 10 s; the distance is a new
        // best, stored as its integer part, so only the distance record animation runs once the
        // popup has shown with its sound.
        Assert.True(Play.WaitFor(() => Level.gameState == GameState.GameOver, 10));
        Assert.Equal(0, player.life);
        Assert.Equal(1, Player2D.checkNewBestDistance);
        Assert.Equal((int)player.distance, DataManager.Instance.BestDistance);
        Play.Wait(0.55f);
        Assert.True(Level.GameOver.activeSelf);
        Assert.Contains("[sound] PopupShow", Play.Output);
        Play.Wait(0.5f);
        Assert.Equal("Running", Play.Get<Animator>("NewBestDistance").state);
        Assert.Null(Play.Get<Animator>("NewBestScore").state);
        // ShowAds logs an interstitial request; Replay is back in MainScene after 2.1 s, the same
        // wait Play.Run uses, and LoadHome returns home with CheckReplay reset to 0.
        Play.Do("LevelManager ShowAds");
        Assert.Contains("[ad] ShowInterstitial", Play.Output);
        Play.Do("LevelManager Replay");
        Play.Wait(2.1f);
        Assert.Equal(GameState.MainScene, Level.gameState);
        Play.Do("LevelManager LoadHome");
        Play.Wait(1.1f);
        Assert.Equal(0, LevelManager.CheckReplay);
        Assert.Equal(GameState.HomeScene, Level.gameState);
    }

    /// <summary>
    /// Each row gives the LevelManager method that opens a screen, the object it shows, the state
    /// it reaches and the method that closes it; both shops reach ShopPopup and the spin game has
    /// two ways back.
    /// </summary>
    [Theory]
    [InlineData("LoadOption", "OptionPopup", GameState.OptionPopup, "OptionCloseBtn")]
    [InlineData("LoadShop", "ShopPopup", GameState.ShopPopup, "ShopCloseBtn")]
    [InlineData("LoadSpecialShop", "SpecialShopPopup", GameState.ShopPopup, "ShopCloseBtn")]
    [InlineData("LoadVideoAds", "VideoAdsPopup", GameState.VideoAdsPopup, "VideoAdNoBtn")]
    [InlineData("LoadSpinGame", "SpinGameScene", GameState.SpinGameScene, "BackToHomeBtn")]
    [InlineData("LoadSpinGame", "SpinGameScene", GameState.SpinGameScene, "ExitNoBtn")]
    public void MenuScreensOpenBehindTheFadeAndCloseBackHome(string open, string screen, GameState state, string close)
    {
        Play.Start();
        Play.Wait(1.1f);
        Play.Do("LevelManager " + open);
        // Right after opening, the state is WaitForPopup while the fade runs, so the screen's own
        // state is checked only after 1.1 s.
        Assert.Equal(GameState.WaitForPopup, Level.gameState);
        Play.Wait(1.1f);
        Assert.Equal(state, Level.gameState);
        Assert.True(Play.Find(screen).activeSelf);
        Play.Do("LevelManager " + close);
        Play.Wait(1.1f);
        Assert.Equal(GameState.HomeScene, Level.gameState);
        Assert.True(Level.HomeScene.activeSelf && Level.DailyRewardBtn.interactable);
        // Returning home logs the menu music again, so the count is 2: once at start and once on
        // return.
        Assert.Equal(2, Play.Count("[sound] BG_menu (loop)"));
    }

    [Fact]
    public void SpinGamePlaysItsAnimationAndMusic()
    {
        Play.Start();
        Play.Wait(1.1f);
        Play.Do("LevelManager LoadSpinGame");
        Play.Wait(1.1f);
        Assert.Equal("Running", Play.Get<Animator>("SpinGameScene").state);
        Assert.Contains("[sound] BG_Spin (loop)", Play.Output);
        Play.Do("LevelManager Click");
        // Click logs one ClickBtn sound; the count of 2 also takes in one ClickBtn line logged
        // before Click was sent.
        Assert.Equal(2, Play.Count("[sound] ClickBtn"));
    }

    [Theory]
    [InlineData("LevelManager LoadExit")]
    [InlineData("LevelManager ExitYesBtn")]
    [InlineData("MyButtonClick onExitClick")]
    public void ExitQuits(string command)
    {
        Play.Start();
        Play.Wait(1.1f);
        Play.Do(command);
        // Each exit command sets Application.quitRequested within the same call, with no wait.
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void AWatchedVideoPaysOnceHoweverOftenItWasTapped()
    {
        Play.Start();
        Play.Wait(1.1f);
        // Three taps before the payout still credit 1000 coins only once, starting from the empty
        // balance of fresh saved data.
        Play.Do("MyButtonClick onAddVideo");
        Play.Do("MyButtonClick onAddVideo");
        Play.Do("MyButtonClick onAddVideo");
        Play.Wait(0.1f);
        Assert.Equal(1000, DataManager.Instance.Coins);
        Play.Do("MyButtonClick onJumpGameClick");
        Play.Do("MyButtonClick onYSClick");
        Assert.Contains("[ad] jumpGame", Play.Output);
        Assert.Contains("[ad] clickYS", Play.Output);
    }

    [Fact]
    public void ShareWritesTheScreenAsAPng()
    {
        // The shared image is written under this name in the temporary cache; deleting it first
        // means the read below can only succeed on a file written by this run.
        string path = Path.Combine(Application.temporaryCachePath, "shared img.png");
        File.Delete(path);
        Play.Start();
        Play.Do("ShareScreenShot ButtonShare");
        Play.Wait(0.1f);
        Assert.Contains("[sound] CameraSound", Play.Output);
        byte[] png = File.ReadAllBytes(path);
        // Checks the PNG signature and then the header's size bytes against fixed values.
        Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png[..8]);
        Assert.Equal(new byte[] { 0, 0, 5, 0, 0, 0, 2, 208 }, png[16..24]);
    }

    [Theory]
    [InlineData("isBase")]
    [InlineData("isEvent3")]
    [InlineData("OffAll")]
    public void RemoteControllerKeepsEveryOfferHidden(string flag)
    {
        Play.Start();
        Play.Wait(0.1f);
        RemoteController remote = Play.Get<RemoteController>("RemoteController");
        // isBase is cleared first, then the row's flag is set through reflection on the public
        // field of that name; both offer objects are forced on, and 0.1 s later the controller
        // must have hidden them both.
        remote.isBase = false;
        typeof(RemoteController).GetField(flag).SetValue(remote, true);
        remote.isEvent3Obj.SetActive(true);
        remote.isBaseObj.SetActive(true);
        Play.Wait(0.1f);
        Assert.False(remote.isEvent3Obj.activeSelf || remote.isBaseObj.activeSelf);
    }
}
