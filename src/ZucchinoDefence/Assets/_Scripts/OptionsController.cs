/*
 * Drives the options screen: the sliders start from the saved volume and difficulty, and every
 * frame their values are pushed to the music player, the difficulty setter and PlayerPrefs.
 * SetDefault resets both sliders and the saved values.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsController : MonoBehaviour
{
    [SerializeField] private Slider volumeSlider;
    [SerializeField] private Slider difficulitySlider;
    [SerializeField] private float defaultVolume = 0.5f;
    [SerializeField] private float defaultDifficulity = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        volumeSlider.value = PlayerPrefsController.GetMasterVolume();
        difficulitySlider.value = PlayerPrefsController.GetDifficulty();
    }

    // Update is called once per frame
    void Update()
    {


        //Sets volume
        var musicPlayer = FindObjectOfType<MusicPlayer>();

        // Each value is saved only when its receiver exists, so with no MusicPlayer the volume
        // slider changes nothing stored.
        if (musicPlayer)
        {

            musicPlayer.SetVolume(volumeSlider.value);
            PlayerPrefsController.SetMasterVolume(volumeSlider.value);

        } else
        {
            Debug.Log("No music player found");
        }

        //Sets difficulty
        var difficultySetter = FindObjectOfType<DifficultySetter>();

        if(difficultySetter)
        {

            difficultySetter.SetDifficulty(difficulitySlider.value);
            PlayerPrefsController.SetDifficulty(difficulitySlider.value);

        } else
        {
            Debug.Log("No difficulity setter found");
        }

    }

    /// <summary>
    /// Update writes the slider values again next frame, so setting the sliders here is what makes
    /// the defaults stick.
    /// </summary>
    public void SetDefault()
    {
        volumeSlider.value = defaultVolume;
        difficulitySlider.value = defaultDifficulity;

        PlayerPrefsController.SetDifficulty(defaultDifficulity);
        PlayerPrefsController.SetMasterVolume(defaultVolume);

    }
}
