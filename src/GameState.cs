/// <summary>
/// Screens and popups a game can be in; Player2D acts only in MainScene.
/// </summary>
public enum GameState
{
    HomeScene,
    GetReady,
    MainScene,
    Paused,
    GameOver,
    WaitForPopup,
    SpinGameScene,
    OptionPopup,
    ShopPopup,
    VideoAdsPopup,
    ExitPopup
}
