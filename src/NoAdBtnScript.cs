using UnityEngine;

public class NoAdBtnScript : MonoBehaviour
{

    public GameObject NoAdsPanel;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only hides the panel; nothing is stored.
    /// </summary>
    public void HidePanel()
    {
        NoAdsPanel.SetActive(false);
    }
}
