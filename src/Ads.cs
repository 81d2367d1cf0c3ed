/*
 * Keeps one ad manager alive across scene loads and initializes the Advertisements service when it
 * starts. It shows a rewarded or interstitial ad only when the service reports one available, and
 * the completion callbacks take no action.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ads : MonoBehaviour
{
    
    public void Awake()
    {
        DontDestroyOnLoad(this);

        // FindObjectsOfType counts this instance too, so a second manager arriving with a new
        // scene destroys itself and the earlier one is kept.
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        Advertisements.Instance.Initialize();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void showRewardedVideo()
    {
        if (Advertisements.Instance.IsRewardVideoAvailable())
        {
            Advertisements.Instance.ShowRewardedVideo(CompleteMethod);
        }
    }
    public void showVideoInter()
    {
        if (Advertisements.Instance.IsInterstitialAvailable())
        {
            Advertisements.Instance.ShowInterstitial(InterstitialClosed);
        }
    }
    void InterstitialClosed()
    {
        if (Advertisements.Instance.debug)
        {

        }
    }

    void CompleteMethod(bool completed)
    {
        if (Advertisements.Instance.debug)
        {

        }
    }
}
