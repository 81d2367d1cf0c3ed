using UnityEngine;

public class JobScript : MonoBehaviour
{

    public GameObject JPanel;
    public GameObject MPanel;
    public GameObject PPanel;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hides PPanel and MPanel, then shows JPanel, leaving only the job panel open.
    /// </summary>
    public void PanelButton()
    {
        PPanel.SetActive(false);
        MPanel.SetActive(false);
        JPanel.SetActive(true);
    }
}
