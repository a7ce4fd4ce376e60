/*
 * Plays the attacking animation while its lane's spawner has any child attackers, and spawns a
 * zucchini at the gun on Fire. The lane spawner is picked once in Start by comparing heights.
 */
using UnityEngine;

public class Shooter : MonoBehaviour
{
    [SerializeField] GameObject zucchini;
    [SerializeField] private GameObject gun;

    AttackerSpawner myLaneSpawner;
    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        SetLaneSpawner();
    }

    // Update is called once per frame
    void Update()
    {
        if(IsAttackerInLane())
        {
            animator.SetBool("IsAttacking", true);
        } else
        {
            animator.SetBool("IsAttacking", false);
        }
    }

    private void SetLaneSpawner()
    {
        var spawners = FindObjectsOfType<AttackerSpawner>();

        foreach (AttackerSpawner spawner in spawners)
        {
            // With these offsets, a spawner at y 2.4 and a shooter at y 2.08 differ by 0, so they
            // match; the loop keeps the last match.
            bool isCloseEnough = Mathf.Round(spawner.transform.position.y - 0.4f - (transform.position.y - 0.08f)) == 0;

            if(isCloseEnough)
            {
                myLaneSpawner = spawner;
            }
        }
    }

    private bool IsAttackerInLane()
    {
        if (myLaneSpawner.transform.childCount <= 0)
        {
            return false;
        } 
        
        return true;

    }

    public void Fire()
    {
        Instantiate(zucchini, gun.transform.position, transform.rotation);
    }
}
