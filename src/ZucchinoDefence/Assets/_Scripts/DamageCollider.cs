/*
 * Anything entering this trigger costs the player a life, lowers GameTimer's attacker count and is
 * destroyed.
 */
using UnityEngine;

public class DamageCollider : MonoBehaviour
{
    private LivesDisplay livesDisplay;

    private void Start()
    {
        livesDisplay = FindObjectOfType<LivesDisplay>();
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        livesDisplay.TakeLife();

        FindObjectOfType<GameTimer>().DecreaseAttacker();

        Destroy(collider.gameObject);
    }
}
