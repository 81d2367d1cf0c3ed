using UnityEngine;

public class LoadLevel : MonoBehaviour
{
    public GameObject JobPanel;
    public GameObject ProfilePanel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Swaps the profile panel for the job panel. CloseJobs hides the list without reopening the
    /// profile.
    /// </summary>
    public void DisplayJobs()
    {
        ProfilePanel.SetActive(false);
        JobPanel.SetActive(true);
    }

    public void CloseJobs()
    {
        JobPanel.SetActive(false);
    }
}
