/*
 * Reduces health by incoming damage and, when it reaches zero, destroys the object, showing an
 * optional death effect.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
    [SerializeField] private float health = 100f;
    [SerializeField] private GameObject deathVFX;

    public void DealDamage(float damage)
    {
        // Returning early once health is at or below zero keeps Die from running again for an
        // object already dying.
        if (health <= 0) { return; }
        health -= damage;

        if(health <= 0)
        {
            Die();
        }
    }


    public void Die()
    {
        if (gameObject.CompareTag("Attacker"))
        {
            FindObjectOfType<GameTimer>().DecreaseAttacker();
        }

        TriggerDeathVFX();
        Destroy(gameObject);
    }

    private void TriggerDeathVFX()
    {
        if (!deathVFX) { return; }

        var deathParticles = Instantiate(deathVFX, transform.position, transform.rotation);
        Destroy(deathParticles, 1f);
    }
}
