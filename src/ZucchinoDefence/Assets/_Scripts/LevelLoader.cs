/*
 * Loads scenes by build order or by name; in build-index scene 0 it waits timeToWait seconds, then
 * moves to index 1. It also opens and leaves the option screen and quits the application.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    [SerializeField] private int timeToWait = 3;
    private int currSceneIndex;
    // Start is called before the first frame update
    void Start()
    {
        currSceneIndex = SceneManager.GetActiveScene().buildIndex;

        if(currSceneIndex == 0)
        {
            StartCoroutine(WaitForTime());
        }
    }

    IEnumerator WaitForTime()
    {
        yield return new WaitForSeconds(timeToWait);
        LoadNextScene();
    }

    public void LoadNextScene()
    {
        // The next scene is the active scene's index plus one, read once in Start.
        SceneManager.LoadScene(currSceneIndex + 1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadOptionScreen()
    {
        SceneManager.LoadScene("Option Screen");
    }

    public void QuitOptionScreen()
    {
        SceneManager.LoadScene("Start Screen");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
