/*
 * Spawns normal enemies by distance travelled rather than by time. Each frame the scrolled
 * distance is subtracted from gapDist. When the gap runs out, a random child Spawner makes an
 * enemy and a new gap of 2 to 3 units is drawn. seq gives each spawn a rising sorting order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyNormalManager : MonoBehaviour
{
    Spawner[] spawnList;

    Player2D player;
    public float speed=0.8f;
    private float gapDist;
    int seq = 0;
    void Start()
    {
        // Find GameObject by Name
        GameObject gp = GameObject.Find("Player");
        if (gp)
        {
            // Get Component
            player = gp.GetComponent<Player2D>();
        }

        spawnList = GetComponentsInChildren<Spawner>();
    }

    void SpawnActor()
    {
        // The integer Random.Range(0, 3) yields 0, 1 or 2, so at least three child Spawner
        // components are needed.
        spawnList[UnityEngine.Random.Range(0, 3)%3].SpawnActor(seq);

        // Wrapping at 10000 keeps the Spawner's sortingOrder within 1000 to 10999.
        seq = (seq + 1) % 10000;
    }

    void Update()
    {
        float v = 0;
        if (player) v = player.speed;
        float delta = v * Time.deltaTime * 4 + speed * Time.deltaTime;

        // gapDist starts at 0, so the first Update with any movement spawns an enemy at once.
        gapDist -= delta;
        if (gapDist < 0)
        {
            gapDist = UnityEngine.Random.Range(2f, 3.0f);
            SpawnActor();
        }
    }

    IEnumerator DelaySpawner(float dTime)
    {
        yield return new WaitForSeconds(dTime);

        SpawnActor();

        StartCoroutine(DelaySpawner(UnityEngine.Random.Range(3f,7f)));
    }
}
