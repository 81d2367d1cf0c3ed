using UnityEngine;
using UnityEngine.SceneManagement;

public class NextScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void NextJob()
    {
        // PanelSelection reads this flag in Menu to open the job panel straight away.
        PlayerPrefs.SetInt(Constants.NextBtn, 1);
        SceneManager.LoadScene("Menu");
    }
}
