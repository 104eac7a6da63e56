/*
 * Checks the player side of a run: firing and the special bomb, losing lives to game over, the
 * coin counter and combo label, button messages, the new-best records and the scene effects. Tests
 * start from Play.Run or Play.Start and read results from the player, DataManager's saved counts,
 * UI labels and the logged output.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void ThePlayerFiresAtTheNearestBombsEveryWalkerAndRunsOutOfLives()
    {
        Player2D player = Play.Run("EnemyNormalManager");
        // Waits up to 1 s for at least two walkers, so the test can show that one shot hits only
        // the leftmost, which drops to 2 while the rest keep 3.
        Assert.True(Play.WaitFor(() => Object.FindObjectsOfType<Enemy2D>().Length > 1, 1));
        Enemy2D[] walkers = Object.FindObjectsOfType<Enemy2D>().OrderBy(e => e.transform.position.x).ToArray();
        Play.Do("press FireButton");
        Assert.Equal(2, walkers[0].life);
        Assert.All(walkers.Skip(1), w => Assert.Equal(3, w.life));

        // A stocked bomb sets isSpecial and kills every walker at once; 1.1 s later the special
        // state has ended and each kill has added 3, a score that is also the coin total and the
        // coin label.
        DataManager.Instance.Bombs = 1;
        Play.Do("press BombButton");
        Assert.Equal(0, DataManager.Instance.Bombs);
        Assert.True(Player2D.isSpecial);
        Assert.All(walkers, w => Assert.Equal(0, w.life));
        Play.Wait(1.1f);
        Assert.False(Player2D.isSpecial);
        Assert.Equal(3 * walkers.Length, player.score);
        Assert.Equal(player.score, DataManager.Instance.Coins);
        Assert.Equal(player.score.ToString(), Play.Get<Text>("1MainScene/Coin/Label").text);

        // Left alone the player dies within 10 s: speed drops to 0, the score becomes the best
        // score, and 0.6 s later the first heart has an x scale of 0.
        Assert.True(Play.WaitFor(() => LevelManager.THIS.gameState == GameState.GameOver, 10));
        Assert.Equal(0, player.life);
        Assert.Equal(0, player.speed);
        Assert.Equal(1, Player2D.checkNewBestScore);
        Assert.Equal(player.score, DataManager.Instance.BestScore);
        Play.Wait(0.6f);
        Assert.Equal(0, Play.Find("Heart0").transform.localScale.x);
    }

    [Fact]
    public void AHitAfterTheLastLifeAndABombWithNoneLeftChangeNothing()
    {
        Player2D player = Play.Run();
        // Fresh data holds no bombs, so the bomb button only plays the refused sound and special
        // mode stays off.
        Play.Do("press BombButton");
        Assert.Contains("[sound] DisactiveButtonSound", Play.Output);
        Assert.Equal(0, DataManager.Instance.Bombs);
        Assert.False(Player2D.isSpecial);
        // Five Damage messages take all five lives and bring GameOver at once with the flash on; a
        // sixth, sent 0.6 s later, leaves life at 0 with the flash off, and jumping no longer
        // works.
        for (int i = 0; i < 5; i++)
        {
            player.gameObject.SendMessage("Damage");
        }
        Assert.Equal(GameState.GameOver, LevelManager.THIS.gameState);
        Assert.True(Play.Get<Image>("Flash").enabled);
        Play.Wait(0.6f);
        player.gameObject.SendMessage("Damage");
        Assert.Equal(0, player.life);
        Assert.False(Play.Get<Image>("Flash").enabled);
        Play.Do("press JumpButton");
        Assert.False(Player2D.isJump);
    }

    [Fact]
    public void TheCoinCounterCountsFromTheShownScoreToTheNewOne()
    {
        Player2D player = Play.Run();
        // After the first AddScore the label reads 3; after the second, ten frames are sampled to
        // show the counter stays between 3 and 6 and ends on 6.
        player.gameObject.SendMessage("AddScore", 3);
        Play.Wait(0.2f);
        Text label = Play.Get<Text>("1MainScene/Coin/Label");
        Assert.Equal("3", label.text);
        player.gameObject.SendMessage("AddScore", 3);
        var seen = new List<int>();
        for (int i = 0; i < 10; i++)
        {
            Engine.Frame();
            seen.Add(int.Parse(label.text));
        }
        Assert.All(seen, v => Assert.InRange(v, 3, 6));
        Assert.Equal(6, seen.Last());
        Text combo = Play.Get<Text>("Combo/Label");
        Assert.Equal("2 连击", combo.text);
        // The combo label shows after the second add, is still shown 0.8 s later and is hidden by
        // 1.0 s.
        Assert.True(combo.enabled);
        Play.Wait(0.8f);
        Assert.True(combo.enabled);
        Play.Wait(0.2f);
        Assert.False(combo.enabled);
    }

    [Fact]
    public void AButtonWithoutAMessageOrATargetSendsNothing()
    {
        Play.Run();
        ClickMessage jump = Play.Get<ClickMessage>("JumpButton");
        // After a release, the button is pressed once with an empty message and once with no
        // target; neither press makes the player jump or logs an error.
        Play.Do("release JumpButton");
        jump.messageOn = "";
        Play.Do("press JumpButton");
        Assert.False(Player2D.isJump);
        jump.messageOn = "Jump";
        jump.target = null;
        Play.Do("press JumpButton");
        Assert.False(Player2D.isJump);
        Assert.DoesNotContain("Error", Play.Output);
    }

    [Theory]
    [InlineData(1, 1, "Running", "Running", 2)]
    [InlineData(1, 0, "Running", null, 1)]
    [InlineData(0, 0, null, null, 0)]
    public void NewBestPlaysTheRecordsThisRunSet(int score, int distance, string scoreState, string distanceState, int sounds)
    {
        Play.Start();
        Play.Wait(0.1f);
        Player2D.checkNewBestScore = score;
        Player2D.checkNewBestDistance = distance;
        Play.Do("LevelManager ShowFinish");
        Play.Wait(1.1f);
        Assert.Equal(scoreState, Play.Get<Animator>("NewBestScore").state);
        Assert.Equal(distanceState, Play.Get<Animator>("NewBestDistance").state);
        Assert.Equal(sounds, Play.Count("[sound] NewBest"));
    }

    [Fact]
    public void EffectsScrollSoundAndGoAndTheirAnimationsShowAndHide()
    {
        Play.Run();
        // A hit effect placed at the origin plays the hit sound, has scrolled left to about x -8
        // after 1 s, and is destroyed by about 2.05 s.
        GameObject hit = Object.Instantiate(Play.Prefab("HitEffect"), Vector3.zero, Quaternion.identity);
        Play.Wait(1f);
        Assert.Contains("[sound] HitEnemy", Play.Output);
        Assert.InRange(hit.transform.position.x, -8.1f, -7.9f);
        Play.Wait(1.05f);
        Assert.True(hit == null);

        // HideBomb and ShowBomb switch the PlayerStart sprite off and on; ShowBomb also sets the
        // explosion animator to Start.
        Play.Do("BombExplosion HideBomb");
        Assert.False(Play.Get<SpriteRenderer>("PlayerStart").enabled);
        Play.Do("BombExplosion ShowBomb");
        Assert.True(Play.Get<SpriteRenderer>("PlayerStart").enabled);
        Assert.Equal("Start", Play.Get<Animator>("BombExplosion").state);

        Assert.Contains("Running", Play.Get<Animator>("MainGameAnimtion").triggers);
        // HideMaingameAnimation clears the Running trigger; it is then called again with the
        // animator field set to null, and frames keep running afterwards, as the Led's z angle
        // changes over the next 0.1 s.
        Play.Do("MainGameAnimtion HideMaingameAnimation");
        Assert.Empty(Play.Get<Animator>("MainGameAnimtion").triggers);
        Play.Get<MainGameAnimtion>("MainGameAnimtion").MaingameAnimator = null;
        Play.Do("MainGameAnimtion HideMaingameAnimation");
        float z = Play.Find("Led").transform.eulerAngles.z;
        Play.Wait(0.1f);
        Assert.NotEqual(z, Play.Find("Led").transform.eulerAngles.z);
        Assert.InRange(z, -7, 7);
    }
}
