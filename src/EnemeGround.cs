/*
 * A ground hazard that slides left every frame and hurts the player once when it is just in front
 * of a grounded player. Start sets a random speed, caches the transform and looks up the Player2D
 * on the object named Player. Update moves the hazard and removes it past x = -10. When the player
 * is 0 to 0.15 units behind it and not jumping, Update sets the CanDie latch and runs
 * InstatitionEffect. InstatitionEffect clears the latch again through TurnNormal after half a
 * second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemeGround : MonoBehaviour
{
    public GameObject EnemyGroundEffectPrefab;

    Player2D player;
    public float speed;

    Transform tf;

    private bool CanDie;

    public GameObject diePrefab;
    void Start()
    {
        CanDie = false;
        // Each hazard gets its own speed, from 4.5 to 6.5.
        speed = UnityEngine.Random.Range(4.5f, 6.5f);
        tf = transform;

        // Find GameObject by Name
        GameObject gp = GameObject.Find("Player");
        if (gp)
        {
            // Get Component
            player = gp.GetComponent<Player2D>();
        }
    }

    void InstatitionEffect()
    {
        if (EnemyGroundEffectPrefab && player)
        {
            Instantiate(EnemyGroundEffectPrefab, this.transform.position, Quaternion.identity);
            player.gameObject.SendMessage("Damage", SendMessageOptions.DontRequireReceiver);
        }
        // This is scheduled even when a missing prefab or player skips the effect, so the latch
        // always reopens after 0.5 s.
        Invoke("TurnNormal", 0.5f);
    }

    void TurnNormal()
    {
        CanDie = false;
    }



    void UpdateMovement()
    {
        float v = 0;
        if (player) v = player.speed;
        // The steps are fixed per frame and are not scaled by Time.deltaTime. For example, player
        // speed 1 and own speed 5 give 0.064 + 0.08 = 0.144 units a frame.
        float delta = v * 0.064f + speed * 0.016f;

        tf.position += new Vector3(-delta, 0, 0);
    }

    void Death()
    {
        // Effect Prefab
        if (diePrefab)
        {
            Instantiate(diePrefab, this.transform.position, Quaternion.identity);
        }

        Invoke("DestroyThisEnemy", 0.2f);


    }

    // DIE
    public void DestroyThisEnemy()
    {
        Destroy(this.gameObject);
    }

    void Update()
    {
        UpdateMovement();


        if (tf.position.x < -10)
        {
            Destroy(this.gameObject);
        }


        if (this.player == null) return;
        float ahead = this.transform.position.x - this.player.transform.position.x;

        // The window is very narrow: the hazard's x must be 0 to 0.15 units past the player's x.
        if (player  && ahead>0.0f && ahead<0.15f)
        {
            if (Player2D.isJump == false && CanDie==false)
            {
                // The latch is set even when isSpecial skips the effect. In that case TurnNormal
                // is not scheduled, so this hazard does not trigger again.
                CanDie = true;
                if (Player2D.isSpecial == false)
                {
                    InstatitionEffect();
                }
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
