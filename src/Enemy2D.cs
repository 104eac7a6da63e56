/*
 * A walking enemy driven by animator states. It speeds up toward a capped speed, drifts left with
 * the scrolling world, and attacks when it is 1 to 2 units ahead of the player, at most once a
 * second. Damage knocks it back, plays a random hurt sound and takes one life; at zero life it
 * enters the Death state. Animation events then resume running through OnAttackEnd and
 * OnDamageEnd, or award rewardScore and destroy the enemy through OnDeath. The static _initEnemy
 * flag is shared by every instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Enemy2D : MonoBehaviour
{

    public GameObject damagePrefab;
    public GameObject diePrefab;
    public GameObject SpecialPrefab;


    Animator animator;
    /// <summary>
    /// Because it is static, one value is shared by all Enemy2D objects. InitActor sets it true,
    /// and Stop and HideActor set it false, so it reflects whichever enemy acted last.
    /// </summary>
    public static bool _initEnemy = false;

    // LIFE
    public int life = 3;
    // Speed of Enemy
    public float speed;
    public int rewardScore=3;

    Player2D player;
    Transform tf;

    // for Thinking
    // 1:run, 0:stop, -1:reverse
    int direction = 1;

    /// <summary>
    /// This counts down the seconds until the next attack is allowed. It starts at -1, so the first
    /// time the player is in range the attack is immediate.
    /// </summary>
    float coolTime = -1;
    void Start()
    {
        tf = transform;
        animator = GetComponent<Animator>();

        // Find GameObject by Name
        GameObject gp = GameObject.Find("Player");
        if (gp)
        {
            // Get Component
            player = gp.GetComponent<Player2D>();
        }

        InitActor();
    }

    void HideActor()
    {

        Vector3 p = tf.position;
        // Parks the enemy at x = 12 and keeps its current height.
        tf.position = new Vector3(12, p.y, 0);
        _initEnemy = false;
    }

    void InitActor()
    {
        _initEnemy = true;
        speed = UnityEngine.Random.Range(0.9f, 1.5f);
        GotoState("Idle");
        Run();
    }

    void GotoState(string state)
    {
        animator.Play(state);
    }

    void Stop()
    {
        _initEnemy = false;
        speed = 0;
        direction = 0;
        animator.SetFloat("Speed", speed);
    }

    void Move(float delta)
    {
        // The speed is clamped to [-0.9, 1.5]. While direction is 1, each frame adds 0.01, so a
        // start speed of 0.9 reaches the cap after 60 frames.
        speed = Mathf.Clamp(speed+delta, -0.9f, 1.5f);
        animator.SetFloat("Speed", speed);
    }

    void Run()
    {
        direction = 1;
    }
    void Idle()
    {
        direction = 0;
    }

    // --------- Attack
    void Attack()
    {
        // Stop sets direction to 0, so UpdateMovement keeps calling Stop and the enemy stays still
        // until the Run in OnAttackEnd sets direction back to 1.
        Stop();
        GotoState("Attack");
    }

    // Called from Aniamtion's AnimationEvent
    void OnAttackEnd()
    {
        Run();
    }

    // --------- Damage Branch

    // Called from Aniamtion's AnimationEvent
    void OnDamageEnd()
    {
        SoundController.Sound.EnemyBreath();
        Run();
    }
    void SafeDeath()
    {

        // Zeroing life first makes any later Damage call return early.
        life = 0;
        Death();

    }

    void Death()
    {
        Stop();

        // Effect Prefab
        if (diePrefab)
        {
            Instantiate(diePrefab, this.transform.position, Quaternion.identity);
        }
        GotoState("Death");
    }


    public void SpecialWeapon()
    {
        SoundController.Sound.SpecialWeaponSound();
        // Fire Prefab
        if (SpecialPrefab)
        {
            
            // The special effect always appears at height 3, whatever the enemy's own y.
            Instantiate(SpecialPrefab, new Vector3(tf.position.x, 3, 0), Quaternion.identity);
        }

        SafeDeath();
    }

    void Damage()
    {
        // Ignore if Life is Empty
        if (life < 1) return;

        Stop();

        // Effect Prefab
        if (damagePrefab)
        {
            Instantiate(damagePrefab, this.transform.position, Quaternion.identity);
        }
        GotoState("Damage");

        // The integer overload excludes the maximum, so hit is 1, 2 or 3, which matches the three
        // sounds.
        int hit = UnityEngine.Random.Range(1, 4);
        if(hit == 1)
        {
            SoundController.Sound.EnemyDam1();
        }
        if(hit == 2)
        {
            SoundController.Sound.EnemyDam2();
        }
        if (hit == 3)
        {
            SoundController.Sound.EnemyDam3();
        }

        life--;
        // Knocks the enemy back 0.5 units to the right, against its leftward drift.
        tf.position += Vector3.right * 0.5f;


        // Only the hit that takes life from 1 to 0 calls Death; with the default life of 3, that
        // is the third hit.
        if (life < 1) Death();
    }

    // Perform DestroyObject() after One Second( Until Aniamtion End )
    void OnDeath()
    {
        if (player)
        {
            player.gameObject.SendMessage("AddScore", rewardScore);
        }
        Destroy(this.gameObject);
    }

    void UpdateMovement()
    {
        // Move self
        if (this.direction != 0) Move(this.direction * 0.01f);
        else Stop();


        float v = 0;
        if (player) v = player.speed;
        // This is scaled by frame time, giving units per second. For example, player speed 1 and
        // enemy speed 1.5 give 4 + 1.5 = 5.5 units a second to the left.
        float delta = v * Time.deltaTime * 4 + speed*Time.deltaTime;

        tf.position += new Vector3(-delta, 0, 0);
    }


    // Update is called once per frame
    void Update()
    {
        // Without an Animator component nothing runs, since movement writes the Speed parameter.
        if (this.animator == null) return;

        UpdateMovement();


        if (tf.position.x < -10)
        {
            Destroy(this.gameObject);
        }

        if (this.player == null) return;
        float ahead = this.transform.position.x - this.player.transform.position.x;

        if (coolTime > 0) coolTime -= Time.deltaTime;

        // Setting coolTime to 1 on each attack limits attacks to one a second while the player
        // stays in the 1 to 2 unit window.
        if (player && ahead>1.0f && ahead<2.00f && coolTime <0)
        {
            coolTime = 1.0f;
            Attack();
            // The attack animation still plays during isSpecial; only the damage message to the
            // player is skipped.
            if(Player2D.isSpecial == false)
            {
                player.gameObject.SendMessage("Damage", SendMessageOptions.DontRequireReceiver);
            }

        }
    }


    IEnumerator DelayAction(float dTime, Action callback)
    {
        yield return new WaitForSeconds(dTime);
        // 시간 이후에 실행
        callback();
    }
}
