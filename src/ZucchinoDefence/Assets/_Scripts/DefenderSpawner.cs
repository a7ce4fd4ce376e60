/*
 * Places the selected defender on the clicked grid square when the player can pay its star cost,
 * then charges that cost to StarDisplay. Once ChangeDefenderSpawnState has run, clicks place
 * nothing.
 */
using UnityEngine;

public class DefenderSpawner : MonoBehaviour
{
    Defender defender;
    private bool defenderCanSpawn = true;

    public void SetSelectedDefender(Defender defenderToSelect)
    {
        defender = defenderToSelect;
    }

    private void OnMouseDown()
    {
        // With no defender chosen through SetSelectedDefender, clicks do nothing.
        if (defenderCanSpawn && defender)
        {
            var starDisplay = FindObjectOfType<StarDisplay>();

            if (starDisplay.GetStars() >= defender.GetStarCost())
            {
                SpawnDefender(GetSquareClicked());
                starDisplay.DecreaseStars(defender.GetStarCost());
            }
        }
    }

    public void ChangeDefenderSpawnState()
    {
        defenderCanSpawn = false;
    }

    private Vector2 GetSquareClicked()
    {
        Vector2 clickPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        Vector2 worldPos = Camera.main.ScreenToWorldPoint(clickPos);
        return SnapToGrid(worldPos);
    }

    /// <summary>
    /// Rounding each axis to the nearest integer snaps to unit squares; a click at (2.6, 1.4) lands
    /// at (3, 1).
    /// </summary>
    private Vector2 SnapToGrid(Vector2 rawWorldPos)
    {
        float newX = Mathf.RoundToInt(rawWorldPos.x);
        float newY = Mathf.RoundToInt(rawWorldPos.y);
        return new Vector2(newX, newY);
    }

    private void SpawnDefender(Vector2 worldPos)
    {
        Instantiate(defender, worldPos, transform.rotation);
    }
}
