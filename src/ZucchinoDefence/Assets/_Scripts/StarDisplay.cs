/*
 * Holds the player's star total, starting from DifficultySetter's value, and shows it in a Text.
 * Once ChangeDisplayStatus runs, increases and decreases are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarDisplay : MonoBehaviour
{
    private int stars = 100;
    private bool refreshText = true;
    DifficultySetter difficultySetter;

    Text starText;
    // Start is called before the first frame update
    void Start()
    {
        difficultySetter = FindObjectOfType<DifficultySetter>();
        stars = difficultySetter.GetStars();

        starText = GetComponent<Text>();
        UpdateDisplay();
    }

    public int GetStars()
    {
        return stars;
    }

    public void IncreaseStars(int amount)
    {
        if(refreshText)
        {
            stars += amount;
            UpdateDisplay();
        }
        
    }

    public void DecreaseStars(int amount)
    {
        // A decrease larger than the current total is ignored rather than going negative: 30 stars
        // and a cost of 100 leaves 30.
        if(amount <= stars && refreshText)
        {
            stars -= amount;
            UpdateDisplay();
        }
    }

    private void UpdateDisplay()
    {
        if(refreshText)
        {
            // Totals are capped at 9999 before display.
            if (stars >= 9999)
            {
                stars = 9999;
            }

            starText.text = stars.ToString();
        }
    }

    public void ChangeDisplayStatus()
    {
        refreshText = false;
    }
}
