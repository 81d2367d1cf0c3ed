/*
 * Selects a job entry when it is clicked. It restores the Unselected sprite on the entry named in
 * the saved Job key and stores this entry's name, type, earning and distance in PlayerPrefs. It
 * then gives itself the Selected sprite and calls PlayOffraod on playscript.
 */
using UnityEngine;
using UnityEngine.UI;

public class JobSelectScript : MonoBehaviour
{

    GameObject job;
    
    public Sprite Unselected;
    public Sprite Selected;
    public GameObject playscript;
    public Text type;

    public Text JobEarning;
    public int JobEarn;
    
    public float JobDist;

    public Text JobDistance;

    // Start is called before the first frame update
    void Start()
    {
                
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SelectJob()
    {
        job = GameObject.Find(PlayerPrefs.GetString(Constants.Job));
        if (job != null)
        {
            job.GetComponent<Image>().sprite = Unselected;
        }

        // int.Parse and float.Parse throw if these texts are not plain numbers in the current
        // culture's format.
        JobEarn = int.Parse(JobEarning.text);

        JobDist = float.Parse(JobDistance.text);

        PlayerPrefs.SetString(Constants.Job, this.gameObject.name);
        PlayerPrefs.SetString(Constants.Type, type.text);
        PlayerPrefs.SetInt(Constants.JobEarning, JobEarn);
        PlayerPrefs.SetFloat(Constants.JobDistance, JobDist);

        Debug.Log("Job:" + this.gameObject.name);
        Debug.Log("Type:" + type.text);
        Debug.Log("Earning:"+ JobEarning.text);
        Debug.Log("Distance:"+ JobDistance.text);

        this.gameObject.GetComponent<Image>().sprite = Selected;

        playscript.GetComponent<PlayScript>().PlayOffraod();
    }
    
}
