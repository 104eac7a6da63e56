/*
 * Instantiates actorPrefab as a child of this spawner at local actorPosition, by default x = 12,
 * and sets its SpriteRenderer sortingOrder to seq + 1000; the prefab needs a SpriteRenderer.
 */
using UnityEngine;


// Actor Create
public class Spawner : MonoBehaviour
{
    public GameObject actorPrefab;
    public Vector3 actorPosition = new Vector3(12, 0, 0);

    // 생산
    public void SpawnActor(int seq)
    {
        GameObject go = Instantiate(actorPrefab);
        Transform tf = go.transform;
        
        tf.SetParent(transform);
        tf.localPosition = actorPosition;

        SpriteRenderer sp = go.GetComponent<SpriteRenderer>();

        sp.sortingOrder = seq+1000;
    }
}
