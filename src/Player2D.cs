/*
 * Tracks one run: distance grows while LevelManager's state is MainScene, and the Jump, Fire,
 * Special, Damage and AddScore methods change position, enemies, lives and score. Jump and Special
 * run timed coroutines that hold the static isJump and isSpecial flags. Damage ends the run at
 * zero life, saves any new best score or distance to DataManager and sets the state to GameOver.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The player of a run: lives, score, combo and distance, and the Jump, Fire and Special
/// messages sent by the ClickMessage buttons.
/// </summary>
public class Player2D : MonoBehaviour
{
    // Speed of the world's scroll; every enemy, effect and spawner reads it.
    public float speed = 2;

    public static bool isJump;
    public static bool isSpecial;
    // 1 when this run set a new record; LevelManager.NewBest reads them.
    public static int checkNewBestScore;
    public static int checkNewBestDistance;

    public int life = 5;
    public int score;
    public int combo;
    public float distance;

    LifeEffect lifeEffect;
    DamageEffect damageEffect;
    CoinEffect coinEffect;
    ComboEffect comboEffect;

    /// <summary>
    /// The static flags outlive a run, so each Start clears them; the effect objects are looked up
    /// once.
    /// </summary>
    void Start()
    {
        isJump = false;
        isSpecial = false;
        checkNewBestScore = 0;
        checkNewBestDistance = 0;

        lifeEffect = FindObjectOfType<LifeEffect>();
        damageEffect = FindObjectOfType<DamageEffect>();
        coinEffect = FindObjectOfType<CoinEffect>();
        comboEffect = FindObjectOfType<ComboEffect>();
    }

    bool IsPlaying()
    {
        return LevelManager.THIS.gameState == GameState.MainScene;
    }

    void Update()
    {
        if (IsPlaying())
        {
            // e.g. at speed 2, three seconds of play add 6 to distance; after the last life speed
            // is 0.
            distance += speed * Time.deltaTime;
        }
    }

    void Jump()
    {
        if (IsPlaying() == false || isJump)
        {
            return;
        }
        StartCoroutine(JumpUp());
    }

    /// <summary>
    /// Lifts the player 1.2 units for 0.8 seconds; isJump stays true meanwhile, so Jump ignores
    /// taps until it lands.
    /// </summary>
    IEnumerator JumpUp()
    {
        isJump = true;
        transform.position += new Vector3(0, 1.2f, 0);
        yield return new WaitForSeconds(0.8f);
        transform.position -= new Vector3(0, 1.2f, 0);
        isJump = false;
    }

    void Fire()
    {
        if (IsPlaying() == false)
        {
            return;
        }

        // The nearest Enemy2D ahead of the player takes the shot.
        Enemy2D nearest = null;
        foreach (Enemy2D enemy in FindObjectsOfType<Enemy2D>())
        {
            float ahead = enemy.transform.position.x - transform.position.x;
            // e.g. with the player at -4.6 and enemies at -5, 1 and 3, the gaps are -0.4, 5.6 and
            // 7.6, so the enemy at 1 is hit.
            if (ahead > 0 && (nearest == null || ahead < nearest.transform.position.x - transform.position.x))
            {
                nearest = enemy;
            }
        }
        if (nearest != null)
        {
            nearest.gameObject.SendMessage("Damage");
        }
    }

    void Special()
    {
        if (IsPlaying() == false)
        {
            return;
        }
        // With no bomb, only DisactiveButtonSound plays and nothing is used.
        if (DataManager.Instance.Bombs < 1)
        {
            SoundController.Sound.DisactiveButtonSound();
            return;
        }

        DataManager.Instance.AddBombs(-1);
        StartCoroutine(SpecialTime());
        foreach (Enemy2D enemy in FindObjectsOfType<Enemy2D>())
        {
            enemy.SpecialWeapon();
        }
    }

    IEnumerator SpecialTime()
    {
        isSpecial = true;
        yield return new WaitForSeconds(1f);
        isSpecial = false;
    }

    void Damage()
    {
        // Ignore if Life is Empty
        if (life < 1)
        {
            return;
        }

        life--;
        lifeEffect.SetLife(life);
        damageEffect.DrawEffect();
        // Any hit also resets the combo to 0.
        combo = 0;

        if (life < 1)
        {
            speed = 0;
            if (score > DataManager.Instance.BestScore)
            {
                DataManager.Instance.BestScore = score;
                checkNewBestScore = 1;
            }
            // distance is truncated first, e.g. 12.9 is compared and stored as 12.
            if ((int)distance > DataManager.Instance.BestDistance)
            {
                DataManager.Instance.BestDistance = (int)distance;
                checkNewBestDistance = 1;
            }
            LevelManager.THIS.gameState = GameState.GameOver;
        }
    }

    void AddScore(int val)
    {
        score += val;
        // Each point also adds one coin, while combo rises by one per call whatever val is.
        DataManager.Instance.AddCoins(val);
        coinEffect.SetCoin(score, true);
        combo++;
        comboEffect.SetCombo(combo);
    }
}
