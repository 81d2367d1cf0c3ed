using UnityEngine;

public class ResumeScript : MonoBehaviour
{

    public GameObject PausePanel;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Reverses PauseScript.PauseGame. It hides the panel and restores normal time.
    /// </summary>
    public void ResumeGame()
    {
        PausePanel.SetActive(false);
        Time.timeScale = 1;
    }
}
