/*
 * Reactivates a single enemy object in front of this spawner on a repeating, random timer that
 * gets shorter as paper.paperCount grows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnManager : MonoBehaviour
{

    [SerializeField] GameObject enemy = null;

    Vector2 spawnTimeRange;
    [SerializeField] float factoreOfDecreaseSpawnTime, spawnTime;
    [SerializeField] Vector2 spawnDistanceRange;

    void Awake(){
        StartCoroutine(SpawnEnemy());
    }
    IEnumerator SpawnEnemy()
    {
        yield return new WaitForSeconds(1f);
        do
    {
        // The wait shortens as papers are collected. For example, 60/(2 + 1) * 1 = 20 gives a wait
        // between 17 and 23 seconds.
        float newSpawnTime = spawnTime/(paper.paperCount + 1f) * factoreOfDecreaseSpawnTime;
        // The real wait is picked at random within three seconds either side of the computed time.
        spawnTimeRange = new Vector2(newSpawnTime - 3f, newSpawnTime + 3f);
        
        Debug.Log("Spawn Time " + spawnTimeRange);
        yield return new WaitForSeconds(Random.Range(spawnTimeRange.x, spawnTimeRange.y));

        // The same object is reused, so an enemy that is still active skips this round. It is only
        // moved while inactive.
        if(!enemy.activeInHierarchy){
            enemy.transform.position = transform.position + transform.forward * Random.Range(spawnDistanceRange.x, spawnDistanceRange.y);
            enemy.transform.LookAt(transform.position);
            enemy.SetActive(true);
        }
    }while(true);
    }
}
