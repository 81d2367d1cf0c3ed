/*
 * Runs the truck selection screen. The selected index, 0 to 3, is stored in PlayerPrefs under
 * Constants.Truck and is read back on every use rather than cached. Start and the Next and Prev
 * handlers show only the Trucks entry at that index and set the Prev and Next buttons'
 * interactable state at the ends. They also show that truck's price, and show BuyBtn unless its
 * ownership key is 1. Buy spends coins from the Coins key and sets the ownership key. Indexes 0,
 * 1, 2 and 3 map to BTruck1, BTruck2, BTruckP and BTruck4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TruckSelectionButtons : MonoBehaviour
    {

        /// <summary>
        /// Needs at least four entries, one per index 0 to 3, since every handler indexes it with
        /// the stored selection.
        /// </summary>
        public GameObject[] Trucks;
        /// <summary>
        /// Any Inspector value is replaced in Start by four fixed prices, so Price[i] is the cost
        /// of truck i.
        /// </summary>
        public int[] Price;
        public Button NextBtn,PrevBtn;
        /// <summary>
        /// Coin, CoinsJ and CoinsT all receive the same coin total after a purchase; Pricetxt shows
        /// the current truck's price.
        /// </summary>
        public Text Coin, CoinsJ, CoinsT, Pricetxt;
        /// <summary>
        /// Gamemanager must carry a StatsScript, which is refreshed after each truck change.
        /// </summary>
        public GameObject BuyBtn,Gamemanager;
        public GameObject NoCoinsPanel,BuyPanel;

        // Use this for initialization
        void Start()
        {

            Price = new int[] {1000,10000,50000,150000};
            // A missing key reads as -1 here, so a first run stores 0 and starts on the first
            // truck. Index 1 or 2 leaves both buttons in whatever interactable state the scene
            // gave them.
            if (PlayerPrefs.GetInt(Constants.Truck, -1) == -1)
            {
                PlayerPrefs.SetInt(Constants.Truck, 0);
                PrevBtn.interactable = false;
            }
            else if (PlayerPrefs.GetInt(Constants.Truck) == 0)
            {
                PrevBtn.interactable = false;
            }
            else if (PlayerPrefs.GetInt(Constants.Truck) == 3)
            {
                NextBtn.interactable = false;
            }
            // Every truck is hidden first, so only the selected one ends up active.
            foreach (var item in Trucks)
            {
                item.SetActive(false);
            }
            Trucks[PlayerPrefs.GetInt(Constants.Truck)].SetActive(true);


            // Same price and buy-button refresh as in NextTruck and PrevTruck. For example, index
            // 2 shows 50000 and hides BuyBtn only when BTruckP is 1.
            switch (PlayerPrefs.GetInt(Constants.Truck))
            {
                case 0:
                    Pricetxt.text = Price[0].ToString();
                    if (PlayerPrefs.GetInt(Constants.BTruck1, 0) == 1)
                    {
                        BuyBtn.SetActive(false);
                    }
                    else
                    {
                        BuyBtn.SetActive(true);
                    }
                    break;
                case 1:
                    Pricetxt.text = Price[1].ToString();
                    if (PlayerPrefs.GetInt(Constants.BTruck2, 0) == 1)
                    {
                        BuyBtn.SetActive(false);
                    }
                    else
                    {
                        BuyBtn.SetActive(true);
                    }
                    break;
                case 2:
                    Pricetxt.text = Price[2].ToString();
                    if (PlayerPrefs.GetInt(Constants.BTruckP, 0) == 1)
                    {
                        BuyBtn.SetActive(false);
                    }
                    else
                    {
                        BuyBtn.SetActive(true);
                    }
                    break;
                case 3:
                    Pricetxt.text = Price[3].ToString();
                    if (PlayerPrefs.GetInt(Constants.BTruck4, 0) == 1)
                    {
                        BuyBtn.SetActive(false);
                    }
                    else
                    {
                        BuyBtn.SetActive(true);
                    }
                    break;
            }

        }

        // Update is called once per frame
        void Update()
        {

        }
        public void NextTruck()
        {
            // The guard keeps the index at 3 or below. At 3 the call does nothing, which backs up
            // the disabled Next button.
            if (PlayerPrefs.GetInt(Constants.Truck) < 3)
            {
                if (PlayerPrefs.GetInt(Constants.Truck) == 0)
                {
                    PrevBtn.interactable = true;
                }
                // The order matters. The old truck is hidden under the old index, the new index is
                // saved, the new truck is shown, and only then does SetStats run, so it sees the
                // newly active truck.
                Trucks[PlayerPrefs.GetInt(Constants.Truck)].SetActive(false);
                PlayerPrefs.SetInt(Constants.Truck, (PlayerPrefs.GetInt(Constants.Truck) + 1));
                Trucks[PlayerPrefs.GetInt(Constants.Truck)].SetActive(true);
                Gamemanager.GetComponent<StatsScript>().SetStats();

                // Reaching index 3 disables Next, just as leaving index 0 above re-enabled Prev.
                if (PlayerPrefs.GetInt(Constants.Truck) == 3)
                {
                    NextBtn.interactable = false;
                }

                switch (PlayerPrefs.GetInt(Constants.Truck))
                {
                    case 0:
                        Pricetxt.text = Price[0].ToString();
                        if (PlayerPrefs.GetInt(Constants.BTruck1, 0) == 1)
                        {
                            BuyBtn.SetActive(false);
                        }
                        else
                        {
                            BuyBtn.SetActive(true);
                        }
                        break;
                    case 1:
                        Pricetxt.text = Price[1].ToString();
                        if (PlayerPrefs.GetInt(Constants.BTruck2, 0) == 1)
                        {
                            BuyBtn.SetActive(false);
                        }
                        else
                        {
                            BuyBtn.SetActive(true);
                        }
                        break;
                    case 2:
                        Pricetxt.text = Price[2].ToString();
                        if (PlayerPrefs.GetInt(Constants.BTruckP, 0) == 1)
                        {
                            BuyBtn.SetActive(false);
                        }
                        else
                        {
                            BuyBtn.SetActive(true);
                        }
                        break;
                    case 3:
                        Pricetxt.text = Price[3].ToString();
                        if (PlayerPrefs.GetInt(Constants.BTruck4, 0) == 1)
                        {
                            BuyBtn.SetActive(false);
                        }
                        else
                        {
                            BuyBtn.SetActive(true);
                        }
                        break;
                }

            }


        }
        public void PrevTruck()
        {
            // The guard keeps the index at 0 or above. The price refresh below sits outside it, so
            // a press at index 0 still redraws the price and the buy button.
            if (PlayerPrefs.GetInt(Constants.Truck) > 0)
            {
                if (PlayerPrefs.GetInt(Constants.Truck) == 3)
                {
                    NextBtn.interactable = true;
                }

                // Same hide, save, show and refresh order as NextTruck, stepping down by one.
                Trucks[PlayerPrefs.GetInt(Constants.Truck)].SetActive(false);
                PlayerPrefs.SetInt(Constants.Truck, (PlayerPrefs.GetInt(Constants.Truck) - 1));
                Trucks[PlayerPrefs.GetInt(Constants.Truck)].SetActive(true);
                Gamemanager.GetComponent<StatsScript>().SetStats();

                if (PlayerPrefs.GetInt(Constants.Truck) == 0)
                {
                    PrevBtn.interactable = false;
                }


            }

            switch (PlayerPrefs.GetInt(Constants.Truck))
            {
                case 0:
                    Pricetxt.text = Price[0].ToString();
                    if (PlayerPrefs.GetInt(Constants.BTruck1, 0) == 1)
                    {
                        BuyBtn.SetActive(false);
                    }
                    else
                    {
                        BuyBtn.SetActive(true);
                    }
                    break;
                case 1:
                    Pricetxt.text = Price[1].ToString();
                    if (PlayerPrefs.GetInt(Constants.BTruck2, 0) == 1)
                    {
                        BuyBtn.SetActive(false);
                    }
                    else
                    {
                        BuyBtn.SetActive(true);
                    }
                    break;
                case 2:
                    Pricetxt.text = Price[2].ToString();
                    if (PlayerPrefs.GetInt(Constants.BTruckP, 0) == 1)
                    {
                        BuyBtn.SetActive(false);
                    }
                    else
                    {
                        BuyBtn.SetActive(true);
                    }
                    break;
                case 3:
                    Pricetxt.text = Price[3].ToString();
                    if (PlayerPrefs.GetInt(Constants.BTruck4, 0) == 1)
                    {
                        BuyBtn.SetActive(false);
                    }
                    else
                    {
                        BuyBtn.SetActive(true);
                    }
                    break;
            }
        }

        public void Buy()
        {
            // The price is looked up by the saved index. A missing Coins key reads as 0, which
            // fails the check for every price. Example: with 12000 coins at index 1, buying costs
            // 10000, leaves 2000 and sets BTruck2 to 1.
            if (PlayerPrefs.GetInt(Constants.Coins) >= Price[PlayerPrefs.GetInt(Constants.Truck)])
            {
                PlayerPrefs.SetInt(Constants.Coins, (PlayerPrefs.GetInt(Constants.Coins)-Price[PlayerPrefs.GetInt(Constants.Truck)]));
                Coin.text = PlayerPrefs.GetInt(Constants.Coins).ToString();
                // All three coin labels are copied from the freshly saved total, so every panel
                // shows the same value.
                CoinsJ.text = Coin.text;
                CoinsT.text = Coin.text;

                // Sets the current index's ownership key to 1. Start and the Next and Prev refresh
                // check for that value before hiding BuyBtn.
                switch (PlayerPrefs.GetInt(Constants.Truck))
                {
                    case 0:
                        PlayerPrefs.SetInt(Constants.BTruck1, 1);
                        BuyBtn.SetActive(false);
                        break;
                    case 1:
                        PlayerPrefs.SetInt(Constants.BTruck2, 1);
                        BuyBtn.SetActive(false);
                        break;
                    case 2:
                        PlayerPrefs.SetInt(Constants.BTruckP, 1);
                        BuyBtn.SetActive(false);
                        break;
                    case 3:
                        PlayerPrefs.SetInt(Constants.BTruck4, 1);
                        BuyBtn.SetActive(false);
                        break;
                }

            }
            else
            {
                // With too few coins, nothing is deducted and only NoCoinsPanel is shown.
                NoCoinsPanel.SetActive(true);
            }

        }

        public void ShowBuyTruckPanel()
        {
            // Only deactivates BuyPanel; no panel is activated here.
            BuyPanel.SetActive(false);
        }
    }
