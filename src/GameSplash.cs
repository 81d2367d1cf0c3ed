using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameSplash : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(loadMenu());
    }

    /// <summary>
    /// Two real seconds, ignoring timeScale, then the Menu scene.
    /// </summary>
    IEnumerator loadMenu()
    {
        yield return new WaitForSecondsRealtime(2);

        SceneManager.LoadScene("Menu");
    }
}
