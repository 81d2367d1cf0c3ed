using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CompanySplash : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(loadGameSplash());
    }

    /// <summary>
    /// Waits two real seconds, unaffected by timeScale, then opens GameSplash.
    /// </summary>
    IEnumerator loadGameSplash()
    {
        yield return new WaitForSecondsRealtime(2);

        SceneManager.LoadScene("GameSplash");
    }
}
