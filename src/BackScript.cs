using UnityEngine;

public class BackScript : MonoBehaviour
{

    public GameObject TPanel;
    public GameObject MPanel;
    public GameObject JPanel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hides JPanel and TPanel before showing MPanel, so only MPanel stays visible.
    /// </summary>
    public void BackButton()
    {
        JPanel.SetActive(false);
        TPanel.SetActive(false);
        MPanel.SetActive(true);
    }
}
