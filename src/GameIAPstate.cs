/// <summary>
/// Names the coin packs; PurchaseCallbackAnimation.stateIAP holds one.
/// </summary>
public enum GameIAPstate
{
    IAP1,
    IAP2,
    IAP3,
    IAP4,
    IAP5,
    IAPEVEN1,
    IAPEVEN2,
    IAPEVEN3,
    IAPEVEN4,
    IAPEVEN5,
    IAPEVEN6,
    IAPSALE1,
    IAPSALE2,
    IAPSALE3
}
