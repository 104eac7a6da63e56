/*
 * Drives the enemy types through short play sessions and checks their life, movement, animator
 * states, logged sounds and effect on the player's life and score. Each test starts a run through
 * Play.Run, which leaves only the named enemy managers active, then finds enemies by scanning live
 * objects with All and Nearest. Sounds are checked as lines in the captured console output, which
 * only holds what was written since Play.Start replaced the writer.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Returns every live object of type T that Object.FindObjectsOfType finds, in the order it
    /// gives them, so callers sort or filter the result themselves.
    /// </summary>
    static T[] All<T>() where T : Object
    {
        return Object.FindObjectsOfType<T>();
    }

    /// <summary>
    /// Picks the enemy with the smallest x, the leftmost one; First throws when no Enemy2D exists
    /// yet, so callers use it only after Run has waited.
    /// </summary>
    static Enemy2D Nearest()
    {
        return All<Enemy2D>().OrderBy(e => e.transform.position.x).First();
    }

    [Fact]
    public void WalkersSpawnAttackTakeHitsAndDieOnTheThird()
    {
        Player2D player = Play.Run("EnemyNormalManager");
        Enemy2D walker = Nearest();
        Assert.StartsWith("Spawner", walker.transform.parent.name);
        // Records x before the shot so the knockback can be measured: the shot must push the
        // walker more than 0.49 to the right.
        float x = walker.transform.position.x;
        Play.Do("press FireButton");
        Assert.Equal(2, walker.life);
        Assert.True(walker.transform.position.x > x + 0.49f);
        Assert.Equal("Damage", walker.GetComponent<Animator>().state);
        // The hit sound is checked only after a 0.05 s wait rather than right after the press.
        Play.Wait(0.05f);
        Assert.Contains("[sound] HitEnemy", Play.Output);
        Play.Do("press FireButton");
        Play.Do("press FireButton");
        Assert.Equal(0, walker.life);
        Assert.Equal("Death", walker.GetComponent<Animator>().state);
        // After the third hit the walker is in its Death state; 1.05 s later it has played its
        // death sound and been destroyed, so Unity's == null check is true, and the kill has added
        // 3 to the score.
        Play.Wait(1.05f);
        Assert.Contains("[sound] EnemyDeath", Play.Output);
        Assert.True(walker == null);
        Assert.Equal(3, player.score);

        // Other walkers keep coming: within 3 s one takes a life, the one in its Attack state
        // stands 0.8 to 2 units right of the player, and it is gone within 3 more seconds.
        Assert.True(Play.WaitFor(() => player.life < 5, 3));
        Enemy2D attacker = All<Enemy2D>().First(e => e.GetComponent<Animator>().state == "Attack");
        Assert.InRange(attacker.transform.position.x - player.transform.position.x, 0.8f, 2f);
        Assert.True(Play.WaitFor(() => attacker == null, 3));
    }

    [Fact]
    public void ADeadWalkerIgnoresHitsAndTheSpecialWeaponKillsAtOnce()
    {
        Play.Run("EnemyNormalManager");
        Enemy2D walker = Nearest();
        // SpecialWeapon takes a fresh walker straight to 0 life; once it is dead, a Damage message
        // neither lowers life further, moves it, nor plays a damage sound.
        walker.SpecialWeapon();
        Assert.Equal(0, walker.life);
        Assert.Contains("[sound] SpecialWeaponSound", Play.Output);
        // The special weapon also leaves an Effect at height 3.
        Assert.Contains(All<Effect>(), e => e.transform.position.y == 3);
        float x = walker.transform.position.x;
        walker.gameObject.SendMessage("Damage");
        Assert.Equal(0, walker.life);
        Assert.Equal(x, walker.transform.position.x);
        Assert.DoesNotContain("[sound] EnemyDam", Play.Output);
    }

    /// <summary>
    /// Puts the scene's single ground runner just right of the player at speed 5, so the next frame
    /// carries it past; Single throws if the GroundEnemyManager has spawned none or more than one.
    /// </summary>
    static EnemeGround RunnerAtThePlayer(Player2D player)
    {
        EnemeGround runner = All<EnemeGround>().Single();
        runner.speed = 5;
        // One frame's step, 2 * 0.064 + 5 * 0.016, brings it 0.1 ahead of the player.
        runner.transform.position = player.transform.position + new Vector3(0.308f, 0, 0);
        return runner;
    }

    [Fact]
    public void ARunnerHurtsThePlayerOnceAsItPasses()
    {
        Player2D player = Play.Run("GroundEnemyManager");
        RunnerAtThePlayer(player);
        Play.Wait(1f);
        // Passing the player costs exactly one life, 5 to 4, and plays the bomb sound once, so
        // contact counts only once per pass.
        Assert.Equal(4, player.life);
        Assert.Equal(1, Play.Count("[sound] ItemBomb"));
    }

    [Theory]
    [InlineData("JumpButton")]
    [InlineData("BombButton")]
    public void ARunnerSparesAJumpingOrSpecialPlayer(string button)
    {
        Player2D player = Play.Run("GroundEnemyManager");
        // One bomb is stocked so the BombButton case can enter the special state; the jump case
        // does not use it.
        DataManager.Instance.Bombs = 1;
        Play.Do("press " + button);
        Assert.True(Player2D.isJump || Player2D.isSpecial);
        RunnerAtThePlayer(player);
        Play.Wait(1f);
        Assert.Equal(5, player.life);
        // After 1 s the jump or special state has ended and the player is back at y 0, still with
        // 5 lives, so the runner went by while the player was jumping or special.
        Assert.False(Player2D.isJump || Player2D.isSpecial);
        Assert.Equal(0, player.transform.position.y);
    }

    [Fact]
    public void FlyersDropBombsThatHurtAStandingPlayerAndBurstOnTheGround()
    {
        Player2D player = Play.Run("FlyingEnemyManager");
        FlyingEnemy flyer = All<FlyingEnemy>().Single();
        Assert.Equal(6, flyer.transform.position.y);
        Assert.True(Play.WaitFor(() => All<FlyingEnemyBomb>().Length > 0, 3));
        // The flyer is switched off once its first bomb exists, so no second bomb makes Single
        // fail or changes the life count.
        flyer.gameObject.SetActive(false);
        FlyingEnemyBomb bomb = All<FlyingEnemyBomb>().Single();
        // The bomb is placed at x -4.6 and height 6; within 0.5 s it costs the player one life and
        // is destroyed with the bomb sound.
        bomb.transform.position = new Vector3(-4.6f, 6, 0);
        Play.Wait(0.5f);
        Assert.Equal(4, player.life);
        Assert.Contains("[sound] ItemBomb", Play.Output);
        Assert.True(bomb == null);

        // A second copy of the flyer's bomb prefab, started at x 0, bursts on its own: it is
        // destroyed with the ActiveBomb sound while life stays at 4.
        GameObject other = Object.Instantiate(flyer.bomb, new Vector3(0, 6, 0), Quaternion.identity);
        Play.Wait(0.5f);
        Assert.True(other == null);
        Assert.Contains("[sound] ActiveBomb", Play.Output);
        Assert.Equal(4, player.life);
    }

    [Theory]
    [InlineData(false, 4.7f, 2)]
    [InlineData(true, 3.5f, 30)]
    public void ABombSparesAPlayerOutsideItsBand(bool jumping, float height, int frames)
    {
        Player2D player = Play.Run();
        if (jumping)
        {
            Play.Do("press JumpButton");
        }
        Object.Instantiate(Play.Prefab("Bomb"), new Vector3(-4.6f, height, 0), Quaternion.identity);
        Play.Wait(frames / 60f);
        Assert.Equal(5, player.life);
    }

    [Fact]
    public void PoppersSpawnAndWalkIn()
    {
        Play.Run("PopingLoopEnemyManager");
        Enemy2D popper = Nearest();
        Assert.Equal("SpawnerPoping", popper.transform.parent.name);
        // Poppers spawn under SpawnerPoping with sorting order 77, between x 10 and 13, and walk
        // left more than 4 units in 0.5 s.
        Assert.Equal(77, popper.GetComponent<SpriteRenderer>().sortingOrder);
        float x = popper.transform.position.x;
        Assert.InRange(x, 10, 13);
        Play.Wait(0.5f);
        Assert.True(popper.transform.position.x < x - 4);
    }
}
