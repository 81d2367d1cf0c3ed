/*
 * Grants a coin reward each time this component is enabled. The amount comes from the stored rank,
 * is saved under the Reward key and shown, then added to the stored coin total shown in three
 * texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdRewardScript : MonoBehaviour
{
    public Text CoinTxt;

    private int reward;
    private int coins;

    public Text CoinsM;
    public Text CoinsJ;
    public Text CoinsT;



    void OnEnable()
    {
        // Rank 0 gives 1500 and rank 2 gives 4500, and every enable adds the reward again.
        reward = (PlayerPrefs.GetInt(Constants.Rank, 0) + 1) * 10 * 50 * 3;

        PlayerPrefs.SetInt(Constants.Reward, reward);

        CoinTxt.text = reward.ToString();

        coins = PlayerPrefs.GetInt(Constants.Coins, 0);

        coins += reward;
        print(reward+" "+coins);
        PlayerPrefs.SetInt(Constants.Coins, coins);

        CoinsM.text = coins.ToString();
        CoinsJ.text = coins.ToString();
        CoinsT.text = coins.ToString();
    }
    void Update()
    {
        
    }
}
