using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour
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

    public void PauseGame()
    {

        // Stopping time freezes physics, scaled waits and Time.deltaTime motion.
        // ResumeScript.ResumeGame sets it back to 1.
        Time.timeScale = 0;
        PausePanel.SetActive(true);

    }
}
