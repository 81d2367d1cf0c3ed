using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TruckScript : MonoBehaviour
{

    public GameObject TPanel,MPanel,PPanel;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Returns to the truck panel and hides PPanel and MPanel.
    /// </summary>
    public void PanelButton()
    {
        PPanel.SetActive(false);
        MPanel.SetActive(false);
        TPanel.SetActive(true);
    }
}
