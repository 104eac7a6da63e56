/*
 * Spawns a ground hazard from the first child SpawnerEnemyGround each time the world has scrolled
 * a random 7 to 17 units. Distance is player speed × 4 × frame time, so nothing spawns while the
 * player stands still. gapDist starts at 0, so the first spawn comes as soon as the player moves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GroundEnemyManager : MonoBehaviour
{
    SpawnerEnemyGround[] spawnList;

    Player2D player;
    private float gapDist;
    Transform tf;
    void Start()
    {
        // Find GameObject by Name
        GameObject gp = GameObject.Find("Player");
        if (gp)
        {
            // Get Component
            player = gp.GetComponent<Player2D>();
        }

        spawnList = GetComponentsInChildren<SpawnerEnemyGround>();
    }

    void SpawnActor()
    {
        spawnList[0].SpawnActor(0);
    }

    void Update()
    {
        float v = 0;
        if (player) v = player.speed;
        float delta = v * Time.deltaTime * 4;

        gapDist -= delta;

        if (gapDist < 0)
        {
            gapDist = UnityEngine.Random.Range(7, 17.0f);
            SpawnActor();
        }

    }

    IEnumerator DelaySpawner(float dTime)
    {
        yield return new WaitForSeconds(dTime);

        SpawnActor();
        StartCoroutine(DelaySpawner(UnityEngine.Random.Range(6, 17.0f)));
    }
}
