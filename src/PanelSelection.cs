using UnityEngine;

public class PanelSelection : MonoBehaviour
{

    public GameObject MPanel;
    public GameObject JPanel;
    // Start is called before the first frame update
    void Start()
    {
        // Opens the job panel when Next was pressed, then clears the flag so later menu visits do
        // not.
        if (PlayerPrefs.GetInt(Constants.NextBtn, 0) ==1)
        {
            MPanel.SetActive(false);
            JPanel.SetActive(true);
            PlayerPrefs.SetInt(Constants.NextBtn, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
