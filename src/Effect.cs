/*
 * Moves a spawned effect left in step with the player and removes it. Start caches the transform
 * and the Player2D on the object named Player, and schedules destruction after two seconds; OnEnd
 * destroys it at once. Each coroutine plays one sound, except LongGunLoad, which plays none.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Effect : MonoBehaviour
{
    private Player2D player;
    private Transform tf;

    void Start()
    {
        tf = transform;
        player = GameObject.Find("Player").GetComponent<Player2D>();
        Destroy(gameObject, 2);
    }

    void OnEnd()
    {
        Destroy(gameObject);
    }

    private IEnumerator EnemyDeath()
    {
        SoundController.Sound.EnemyDeath();
        yield return 0;
    }

    private IEnumerator ItemBomb()
    {
        SoundController.Sound.ItemBomb();
        yield return 0;
    }

    private IEnumerator ItemShotgun()
    {
        SoundController.Sound.ItemshotGun();
        yield return 0;
    }

    private IEnumerator ItemLongun()
    {
        SoundController.Sound.ItemlongGun();
        yield return 0;
    }

    private IEnumerator ActiveBomb()
    {
        SoundController.Sound.ActiveBomb();
        yield return 0;
    }

    private IEnumerator HitEnemy()
    {
        SoundController.Sound.HitEnemy();
        yield return 0;
    }

    private IEnumerator LongGunLoad()
    {
        yield return 0;
    }

    private void UpdateMovement()
    {
        // With player speed 2 at 0.02 s per frame, 2 × 0.02 × 4 = 0.16 units to the left this
        // frame.
        var movementPerFrame = player.speed * Time.deltaTime * 4;
        tf.position = tf.position + new Vector3(-movementPerFrame, 0);
    }

    void Update()
    {
        UpdateMovement();
    }
}
