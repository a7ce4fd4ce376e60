/*
 * Turns a difficulty value into spawn timings and a starting star count, each falling as
 * difficulty rises, and keeps itself alive across scene loads.
 */
using UnityEngine;

public class DifficultySetter : MonoBehaviour
{
    private const int DEFAULT_START_STAR = 100;
    private const float MAXIMUM_WAIT_TIME_BEFORE_SPAWN  = 6f;
    private const float MINIMUM_WAIT_TIME_EACH_SPAWN  = 3f;
    private const float MAXIMUM_WAIT_TIME_EACH_SPAWN = 6f;

    private float difficulty = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(this);
    }

    public void SetDifficulty(float newDifficulty)
    {
        difficulty = newDifficulty;
    }

    public float GetMaximumWaitTimeBeforeSpawn()
    {
        // At difficulty 0.5 the three waits come to 5, 2 and 4.5 seconds; at 1 they are 4, 1 and
        // 3.
        return MAXIMUM_WAIT_TIME_BEFORE_SPAWN - difficulty * 2;
    }
    public float GetMinimumWaitTimeEachSpawn()
    {
        return MINIMUM_WAIT_TIME_EACH_SPAWN - difficulty * 2;
    }
    public float GetMaximumWaitTimeEachSpawn()
    {
        return MAXIMUM_WAIT_TIME_EACH_SPAWN - difficulty * 3;
    }

    public int GetStars()
    {
        // Difficulty 0.5 gives 100 stars, 1 gives 100 - 50 = 50, and 0 gives 100 - (-50) = 150.
        int lessStars = (int)((difficulty - 0.5f) * 100);

        return DEFAULT_START_STAR - lessStars;
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
