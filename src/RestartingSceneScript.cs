/*
 * Runs on entering the restart scene: stores 1 under the RestartJob key, waits two seconds, then
 * loads OffRoadScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RestartingSceneScript : MonoBehaviour
{



    // Use this for initialization
    void Start()
    {
        StartCoroutine(LoadOffRoad());
    }

    // Update is called once per frame
    void Update()
    {
    }


    IEnumerator LoadOffRoad()
    {
        PlayerPrefs.SetInt(Constants.RestartJob, 1);

        // Scaled wait, so it only completes while Time.timeScale is above 0. RestartScript sets it
        // to 1 before loading this scene.
        yield return new WaitForSeconds(2);

        SceneManager.LoadScene("OffRoadScene");
        yield return null;
    }
}
