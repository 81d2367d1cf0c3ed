/*
 * Shows and hides ProfilePanel. ShowProfile flips its active state, so repeated presses alternate
 * between open and closed, while CloseProfile only hides it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ProfileScript : MonoBehaviour
{

    public GameObject ProfilePanel;
    public GameObject JobPanel;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowProfile()
    {
        if (ProfilePanel.activeSelf)
        {
            ProfilePanel.SetActive(false);
        }
        else
        {
            ProfilePanel.SetActive(true);
        }
    }
    public void CloseProfile()
    {
        ProfilePanel.SetActive(false);
    }


}
