/*
 * Holds a defender's star cost and changes the shared StarDisplay total, either adding a given
 * amount or subtracting that cost.
 */
using UnityEngine;

public class Defender : MonoBehaviour
{
    [SerializeField] private int starCost = 100;

    public int GetStarCost()
    {
        return starCost;
    }

    public void AddStars(int amount)
    {
        FindObjectOfType<StarDisplay>().IncreaseStars(amount);
    }

    public void SpendStars()
    {
        FindObjectOfType<StarDisplay>().DecreaseStars(starCost);
    }
}
