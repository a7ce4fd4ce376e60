/*
 * Shows a win or lose label after waitTime seconds, plays win audio at the saved master volume,
 * and returns to the start screen on request. A loss takes priority: once SetLoseLabelActive has
 * run, later win calls neither play audio nor show the win label.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelController : MonoBehaviour
{
    [SerializeField] GameObject winLabel;
    [SerializeField] GameObject loseLabel;
    [SerializeField] float waitTime = 2f;

    private AudioSource winAudio;

    private bool hasPlayedWinAudio = false;
    private bool hasGameLost = false;


    // Start is called before the first frame update
    void Start()
    {
        winLabel.SetActive(false);
        loseLabel.SetActive(false);

        winAudio = GetComponent<AudioSource>();

        if(winAudio)
        {
            winAudio.volume = PlayerPrefsController.GetMasterVolume();
        }
        
    }

    public void SetWinLabelActive()
    {
        // GameTimer calls this every frame once the level is won, so the flag keeps the audio to a
        // single play.
        if (!hasPlayedWinAudio)
        {
            PlayWinAudio();
            hasPlayedWinAudio = true;
        }
       
        if (!hasGameLost)
        {
            StartCoroutine(TimeWait(true));
        }
    }

    private void PlayWinAudio()
    {
        if (winAudio)
        {
            winAudio.Play();
        }

    }

    public void SetLoseLabelActive()
    {
        hasGameLost = true;
        hasPlayedWinAudio = true;
        StartCoroutine(TimeWait(false));
    }

    private IEnumerator TimeWait(bool isWinning)
    {
        yield return new WaitForSeconds(waitTime);

        if (isWinning)
        {
            winLabel.SetActive(true);
        } 
        else
        {
            loseLabel.SetActive(true);
        }

        // Stopping all coroutines on this component after the first label appears ends the other
        // waits started by repeated calls.
        StopAllCoroutines();
    }

    public void LoadHomepage()
    {
        SceneManager.LoadScene("Start Screen");
    }
    
}
