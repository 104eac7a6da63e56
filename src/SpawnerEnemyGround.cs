/*
 * Instantiates actorPrefab as a child at local actorPosition, by default x = 14, and sets
 * sortingOrder to seq + 1101, which is 1101 for the seq 0 that GroundEnemyManager passes.
 */
using UnityEngine;


// Actor Create
public class SpawnerEnemyGround : MonoBehaviour
{
    public GameObject actorPrefab;
    public Vector3 actorPosition = new Vector3(14, 0, 0);

    // 생산
    public void SpawnActor(int seq)
    {
        GameObject go = Instantiate(actorPrefab);
        Transform tf = go.transform;

        tf.SetParent(transform);
        tf.localPosition = actorPosition;

        SpriteRenderer sp = go.GetComponent<SpriteRenderer>();

        sp.sortingOrder = seq + 1101;
    }
}
