/*
 * A flying enemy that drifts left with the world and drops bombs in a repeating loop. Its own
 * speed is a random 1.5 to 3.5, plus four times the player's speed. Start caches the transform,
 * the player and the Animator, then starts DelayBomb. DelayBomb restarts itself after each cycle,
 * so bombing continues until the enemy passes x = -10 and is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlyingEnemy : MonoBehaviour
{

    
    Transform left, right, moveto;

    Animator animator;

    public GameObject bomb;

    GameObject droppedBomb;

    Player2D player;
    public float speed;

    Transform tf;
    void Start()
    {
        // Speed of Enemy
        speed = UnityEngine.Random.Range(1.5f, 3.5f);

        tf = transform;

        // Find GameObject by Name
        GameObject gp = GameObject.Find("Player");
        if (gp)
        {
            // Get Component
            player = gp.GetComponent<Player2D>();
        }

        animator = GetComponent<Animator>();
        StartCoroutine(DelayBomb());

    }

    IEnumerator DelayBomb()
    {
        // While the component is disabled, the loop only waits 1.2 s and checks again. When
        // enabled, the drop sound plays first, then come a random 0 to 1.2 s wait and the 1.2 s
        // WithBomb animation, and only then is the bomb spawned.
        if (this.GetComponent<FlyingEnemy>().enabled == true)
        {
            SoundController.Sound.DropBomb();
            yield return new WaitForSeconds(UnityEngine.Random.Range(0f, 1.2f));
            animator.SetBool("WithBomb", true);
            yield return new WaitForSeconds(1.2f);
            animator.SetBool("WithBomb", false);
            droppedBomb = Instantiate(bomb, this.transform.position, Quaternion.identity);
            droppedBomb.transform.position = transform.position;
            StartCoroutine(DelayBomb());
        }
        else
        {
            yield return new WaitForSeconds(1.2f);
            StartCoroutine(DelayBomb());
        }

    }

    void UpdateMovement()
    {
        float v = 0;
        if (player) v = player.speed;
        float delta = v * Time.deltaTime * 4 + speed * Time.deltaTime;
        tf.position += new Vector3(-delta, 0, 0);
    }

    void Update()
    {

        UpdateMovement();
        if (tf.position.x < -10)
        {
            Destroy(this.gameObject);
        }
    }
}
