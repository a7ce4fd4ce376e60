/*
 * Flies right at projectileSpeed units per second and, on hitting an object tagged Attacker that
 * has both Health and Attacker, deals its damage and destroys itself. Other hits leave it flying.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    [SerializeField] float projectileSpeed = 1f;
    [SerializeField] float damage = 50;

    private void Update()
    {
        transform.Translate(Vector2.right * Time.deltaTime * projectileSpeed);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
       if(collision.CompareTag("Attacker"))
        {
            Health attackerHealth = collision.GetComponent<Health>();
            Attacker attacker = collision.GetComponent<Attacker>();

            if(attackerHealth && attacker)
            {
                attackerHealth.DealDamage(damage);
                Destroy(gameObject);
            }
        }
    }
}
