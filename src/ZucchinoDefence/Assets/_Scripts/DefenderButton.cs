/*
 * Selects a defender type on click: every button is dimmed to dark grey, this one is set to white,
 * and its prefab is passed to DefenderSpawner.
 */
using UnityEngine;

public class DefenderButton : MonoBehaviour
{
    [SerializeField] private Defender defenderPrefab;

    private void OnMouseDown()
    {
        foreach (DefenderButton defenderButton in FindObjectsOfType<DefenderButton>())
        {
            defenderButton.GetComponent<SpriteRenderer>().color = new Color32(58, 58, 58, 255);
        }

        GetComponent<SpriteRenderer>().color = Color.white;

        FindObjectOfType<DefenderSpawner>().SetSelectedDefender(defenderPrefab);
    }
}
