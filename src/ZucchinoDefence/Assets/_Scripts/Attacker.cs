/*
 * Moves an attacker left each frame at the speed set by SetMovementSpeed and remembers the target
 * passed to Attack, so StrikeCurrTarget can damage that target's Health.
 */
using UnityEngine;

public class Attacker : MonoBehaviour
{
    private float currSpeed;
    private GameObject currTarget;

    private void Update()
    {
        transform.Translate(currSpeed * Time.deltaTime * Vector2.left);
        UpdateAnimationState();
    }

    public void Attack(GameObject target)
    {
        GetComponent<Animator>().SetBool("IsAttacking", true);
        currTarget = target;
    }

    public void StrikeCurrTarget(float damage)
    {
        if (!currTarget) { return; }
        Health targetHealth = currTarget.GetComponent<Health>();

        if (targetHealth)
        {
            targetHealth.DealDamage(damage);
        }
    }

    private void UpdateAnimationState()
    {
        // A destroyed target compares as false in Unity, so the attack flag drops once the target
        // has been destroyed.
        if (!currTarget)
        {
            GetComponent<Animator>().SetBool("IsAttacking", false);
        }
    }

    public void SetMovementSpeed(float speed)
    {
        currSpeed = speed;
    }
}
