/*
 * Destroys every object that enters this trigger, whatever it is.
 */
using UnityEngine;

public class ProjectileDestroier : MonoBehaviour
{
    

    private void OnTriggerEnter2D(Collider2D collision)
    {
        Destroy(collision.gameObject);
    }
}
