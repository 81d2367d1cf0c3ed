/*
 * Builds the job list at start. Twenty times, it writes a random title, type, image, level,
 * earning and distance into the shared text and image fields, then clones JobPrefab under this
 * object as "Job n". A job whose level exceeds the limit for the stored rank gets the lock shown
 * and its button made non-interactable. It also clears the saved job selection to NA.
 */
using UnityEngine;
using UnityEngine.UI;

public class JobScheduler : MonoBehaviour
{

    public GameObject JobPrefab;

    public Text JobTitleText;
    public Text EarningsText;
    public Text TypeText;
    public Text DistanceText;
    public Text LevelText;

    public GameObject Lock;

    int typeNo;

    private string[] JobTitle = {"Take Drums","Parcel the Boxes","Deliver Missiles","Send Grenades","Ship Weapons","Transfer Container"};

    /// <summary>
    /// earnings and distance have seven entries and are drawn independently of typeNo, while
    /// JobTitle and type share typeNo.
    /// </summary>
    private int[] earnings = { 50, 45, 65, 40, 60, 70 , 30};
    private string[] type = { "Drums","Boxes","Missiles","Grenades","Weapons","Container" };
    private float[] distance = { 12f, 11.5f, 15.2f, 13.4f, 9.3f, 12.7f, 10.6f };

    /// <summary>
    /// Indexed by the stored rank to give the highest unlocked level; rank 0 allows up to level 3.
    /// </summary>
    private int[] levels = { 3, 6, 8, 11,13,15,17,18,19,20 };

    private int PlayerRank = 1;

    public Image JobImages;
    // Start is called before the first frame update
    void Start()
    {
        PlayerRank = PlayerPrefs.GetInt(Constants.Rank, 0);

        PlayerPrefs.SetString(Constants.Job, Constants.NA);

        int jobNo = 0;

        int maxLevel = 3;

        // The integer Random.Range excludes its max. With maxLevel capped at 20, job 0 gets level
        // 1–2, job 18 gets 19, and job 19 gets 20 (min equals max).
        while (jobNo<20)
        {
            if (maxLevel >20)
            {
                maxLevel = 20;
            }
            int level = Random.Range(1 + jobNo, maxLevel);
            typeNo = Random.Range(0, JobTitle.Length);
            JobTitleText.text = JobTitle[typeNo];
            // For example, a base of 45 at level 4 shows 45 * 4 * 10 = 1800.
            EarningsText.text = (earnings[Random.Range(0, earnings.Length)] * level * 10).ToString();
            TypeText.text = type[typeNo];
            DistanceText.text = distance[Random.Range(0, distance.Length)].ToString();
            // Reset before each clone so an earlier locked job does not leave the lock showing.
            Lock.SetActive(false);
            LevelText.text = level.ToString();
            JobImages.sprite = Resources.Load<Sprite>("JobSprites/"+JobTitle[typeNo]);
            
            if (levels[PlayerRank]<level)
            {              
                    Lock.SetActive(true);
            }


            GameObject NewJob = Instantiate(JobPrefab, transform);

            NewJob.name = "Job " + jobNo;
            
            if (levels[PlayerRank] < level)
            {
                NewJob.GetComponent<Button>().interactable = false;
                print("level" + levels[PlayerRank]);
            }
            NewJob.SetActive(true);
            
            jobNo++;
            maxLevel++;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
