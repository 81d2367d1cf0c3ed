using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeScriptOver : MonoBehaviour
{
    public GameObject LoadingPanel;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Same flow as HomeScript.GoHome, but no interstitial is shown.
    /// </summary>
    public void GoHome()
    {
        Time.timeScale = 1;

        StartCoroutine(LoadMenuScene());

    }

    IEnumerator LoadMenuScene()
    {
        LoadingPanel.SetActive(true);

        // Half a real second, so the loading panel is drawn before the scene load.
        yield return new WaitForSecondsRealtime(0.5f);

        SceneManager.LoadScene("Menu");

        yield return null;
    }
}
