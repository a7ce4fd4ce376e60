/*
 * Shows the remaining lives and removes damage lives per TakeLife. At zero the count is held
 * there, defender placing and star changes stop, spawning ends and the lose sequence starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LivesDisplay : MonoBehaviour
{
    private Text livesText;

    [SerializeField] private int lives = 5;
    [SerializeField] private int damage = 1;
    // Start is called before the first frame update
    void Start()
    {
        livesText = GetComponent<Text>();

        UpdateDisplay();
    }

    private void UpdateDisplay()
    {
        // With 5 lives and damage 1, the fifth attacker to get through brings lives to 0 and ends
        // the game; later hits call EndGame again.
        if(lives <= 0)
        {
            lives = 0;
            EndGame();
        }

        livesText.text = lives.ToString();
    }

    public void TakeLife()
    {
        lives -= damage;
        UpdateDisplay();
    }

    private void EndGame()
    {
        var levelController = FindObjectOfType<LevelController>();
        var gameTimer = FindObjectOfType<GameTimer>();

        FindObjectOfType<DefenderSpawner>().ChangeDefenderSpawnState();
        FindObjectOfType<StarDisplay>().ChangeDisplayStatus();

        gameTimer.ChangeSpawnerActiveState();
        levelController.SetLoseLabelActive();
    }
}
