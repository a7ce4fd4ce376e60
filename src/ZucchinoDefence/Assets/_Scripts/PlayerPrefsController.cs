/*
 * Static wrappers that store master volume and difficulty in PlayerPrefs, accepting only values
 * from 0 to 1 inclusive.
 */
using UnityEngine;

public class PlayerPrefsController : MonoBehaviour
{
    private const string MASTER_VOLUME_KEY = "master volume";
    private const string DIFFICULTY_KEY = "difficulty";

    private const float MIN_VOLUME = 0f;
    private const float MAX_VOLUME = 1f;

    private const float MIN_DIFFICULTY = 0f;
    private const float MAX_DIFFICULTY = 1f;

    public static void SetMasterVolume(float volume)
    {
        // An out-of-range value such as 1.2 logs an error and leaves the stored value unchanged.
        if(volume >= MIN_VOLUME && volume <= MAX_VOLUME)
        {
            PlayerPrefs.SetFloat(MASTER_VOLUME_KEY, volume);
        } else
        {
            Debug.LogError("Master volume out of range.");
        }
    }

    public static float GetMasterVolume()
    {
        // PlayerPrefs.GetFloat without a default returns 0 when the key has never been saved, so a
        // first run starts at zero volume and zero difficulty.
        return PlayerPrefs.GetFloat(MASTER_VOLUME_KEY);
    }

    public static void SetDifficulty(float difficulty)
    {
        if(difficulty >= MIN_DIFFICULTY && difficulty <= MAX_DIFFICULTY)
        {

            PlayerPrefs.SetFloat(DIFFICULTY_KEY, difficulty);

        } else
        {
            Debug.LogError("Difficulty level out of range");
        }
    }

    public static float GetDifficulty()
    {
        return PlayerPrefs.GetFloat(DIFFICULTY_KEY);
    }
}
