/*
 * Each property reads or writes its PlayerPrefs key on every access, with nothing cached, so
 * values outlast a run and a key never set reads as 0.
 */
using UnityEngine;

/// <summary>
/// The player's coins, bullets, bombs and records, kept in PlayerPrefs.
/// </summary>
public class DataManager
{
    /// <summary>
    /// One shared instance; any other instance would read the same keys.
    /// </summary>
    public static DataManager Instance = new DataManager();

    public int Coins
    {
        get { return PlayerPrefs.GetInt("Coins"); }
        set { PlayerPrefs.SetInt("Coins", value); }
    }

    public int Bullets
    {
        get { return PlayerPrefs.GetInt("Bullets"); }
        set { PlayerPrefs.SetInt("Bullets", value); }
    }

    public int Bombs
    {
        get { return PlayerPrefs.GetInt("Bombs"); }
        set { PlayerPrefs.SetInt("Bombs", value); }
    }

    public int BestScore
    {
        get { return PlayerPrefs.GetInt("BestScore"); }
        set { PlayerPrefs.SetInt("BestScore", value); }
    }

    public int BestDistance
    {
        get { return PlayerPrefs.GetInt("BestDistance"); }
        set { PlayerPrefs.SetInt("BestDistance", value); }
    }

    public void AddCoins(int val)
    {
        Coins += val;
    }

    public void RemoveCoins(int val)
    {
        Coins -= val;
    }

    public void AddBullets(int val)
    {
        Bullets += val;
    }

    public void AddBombs(int val)
    {
        // Read, add and write back; a negative val subtracts, as Player2D's AddBombs(-1) does.
        Bombs += val;
    }
}
