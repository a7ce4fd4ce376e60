/*
 * Reacts to touching a defender: one tagged GraveStone makes the fox jump through the animator
 * flag, and any other becomes its attack target. Colliders without a Defender are ignored.
 */
using UnityEngine;

public class Fox : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D otherCollider)
    {
        GameObject otherObject = otherCollider.gameObject;

        if (otherObject.GetComponent<Defender>())
        {
            if (otherObject.CompareTag("GraveStone"))
            {
                Jump();
            }
            else
            {
                GetComponent<Attacker>().Attack(otherObject);
            }
        }
    }

    private void Jump()
    {
        GetComponent<Animator>().SetBool("ShouldJump", true);
    }

    private void ChangeJumpingStatus()
    {
        GetComponent<Animator>().SetBool("ShouldJump", false);
    }
}
