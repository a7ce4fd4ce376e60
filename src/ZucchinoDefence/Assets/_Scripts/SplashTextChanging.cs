/*
 * Animates a loading label by cycling its text through zero to three trailing dots, one step every
 * waitTime seconds, for as long as the object lives.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SplashTextChanging : MonoBehaviour
{
    [SerializeField] float waitTime = 0.5f;
    [SerializeField] Text loadingText;

    void Start()
    {
        loadingText.text = "Loading";
        StartCoroutine(LoadingTextChanging());
    }

    private IEnumerator LoadingTextChanging()
    {
        while (true)
        {
            // Text matching none of the four cases is left as it is, so the cycle only runs from
            // the value set in Start.
            switch (loadingText.text)
            {
                case ("Loading"):
                    loadingText.text = "Loading.";
                    break;
                case ("Loading."):
                    loadingText.text = "Loading..";
                    break;
                case ("Loading.."):
                    loadingText.text = "Loading...";
                    break;
                case ("Loading..."):
                    loadingText.text = "Loading";
                    break;
            }
            yield return new WaitForSeconds(waitTime);
        }
    }
}
