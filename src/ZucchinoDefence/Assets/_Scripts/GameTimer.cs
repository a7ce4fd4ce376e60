/*
 * Fills a slider as level time runs out, turns spawning off when the time is up, and counts live
 * attackers through calls from spawners and from deaths. When spawning is off and the count
 * reaches zero, it declares the win, blocks new defenders and freezes the stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTimer : MonoBehaviour
{
    [Tooltip("Our level timer in seconds")]
    [SerializeField] private float levelTime = 10;

    private bool isSpawnerActive = true;
    private int numberOfAttackers = 0;

    // Update is called once per frame
    void Update()
    {
        // With levelTime 10, five seconds in gives a slider value of 0.5.
        GetComponent<Slider>().value = Time.timeSinceLevelLoad / levelTime;

        if(Time.timeSinceLevelLoad >= levelTime)
        {
            ChangeSpawnerActiveState();
        }

        if(!isSpawnerActive && numberOfAttackers <= 0)
        {
            FindObjectOfType<LevelController>().SetWinLabelActive() ;
            FindObjectOfType<DefenderSpawner>().ChangeDefenderSpawnState();
            FindObjectOfType<StarDisplay>().ChangeDisplayStatus();
        }
    }

    public void ChangeSpawnerActiveState()
    {
        isSpawnerActive = false;
    }
         
    public bool GetSpawnerStatus()
    {
        return isSpawnerActive;
    }

    public void IncreaseAttacker()
    {
        numberOfAttackers++;
    }

    public void DecreaseAttacker()
    {
        numberOfAttackers--;
    }
}
