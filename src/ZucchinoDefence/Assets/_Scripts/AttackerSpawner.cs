/*
 * Spawns attacker prefabs as children of this object, first after a start delay and then at random
 * intervals, with all three timings read from DifficultySetter in Awake. Spawning stops once
 * GameTimer reports the spawner inactive, and each spawn is reported to GameTimer to keep its
 * attacker count.
 */
using System.Collections;
using UnityEngine;

public class AttackerSpawner : MonoBehaviour
{
    [SerializeField] private GameObject[] attackerPrefabs;

    private bool spawn = false;
    private GameTimer gameTimer;
    private DifficultySetter difficultySetter;

    private float minSpawnDelay = 1f;
    private float maxSpawnDelay = 5f;
    private float startTimeWait = 10f;

    private void Awake()
    {
        gameTimer = FindObjectOfType<GameTimer>();
        difficultySetter = FindObjectOfType<DifficultySetter>();

        minSpawnDelay = difficultySetter.GetMinimumWaitTimeEachSpawn();
        maxSpawnDelay = difficultySetter.GetMaximumWaitTimeEachSpawn();
        startTimeWait = difficultySetter.GetMaximumWaitTimeBeforeSpawn();
        
    }

    IEnumerator Start()
    {
        if (!spawn)
        {
            yield return new WaitForSeconds(startTimeWait);
            spawn = true;
        }
        while (spawn)
        {
            // Random.Range on floats picks a delay between the two bounds; at difficulty 0.5 that
            // is between 2 and 4.5 seconds.
            yield return new WaitForSeconds(Random.Range(minSpawnDelay, maxSpawnDelay));
            spawn = gameTimer.GetSpawnerStatus();

            if(spawn)
            {
                SpawnAttacker();
            }
        }
    }

    private void SpawnAttacker()
    {
        // The integer Random.Range excludes its upper bound, so it yields 1 to 9, and only 8 or 9
        // pick the second prefab, about 2 spawns in 9.
        if(Random.Range(1, 10) > 7 && attackerPrefabs.Length > 1)
        {
            var newAttacker = Instantiate(attackerPrefabs[1], transform.position, transform.rotation);
            newAttacker.transform.parent = transform;
        }
        else
        {
            var newAttacker = Instantiate(attackerPrefabs[0], transform.position, transform.rotation);
            newAttacker.transform.parent = transform;
        }

        gameTimer.IncreaseAttacker();
    }
}
