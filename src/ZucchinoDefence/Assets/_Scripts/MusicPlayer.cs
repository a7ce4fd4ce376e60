using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    private AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        // Persists across scenes so music keeps playing; unsaved volume reads as 0.
        DontDestroyOnLoad(this);
        audioSource = GetComponent<AudioSource>();

        audioSource.volume = PlayerPrefsController.GetMasterVolume();
    }

    public void SetVolume(float volume)
    {
        audioSource.volume = volume;
    }
} 
