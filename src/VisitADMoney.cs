/*
 * Handles Unity Ads. It initializes the SDK, plays a rewarded video on request and grants money by
 * the player's balance when the video finishes. It also shows interstitials for TakeItHelper and
 * hides its info panels from buttons. Ads are skipped whenever IAPHelper.ADState equals "No_Ads".
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class VisitADMoney : MonoBehaviour
{
    const string GameAD = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    const string VideoAD = "YOUR_REWARDED_AD_UNIT_ID";

    public GameObject Save;

    public GameObject HaveMorePanel;
    public GameObject NoInternetPanel;

    SaveGame saveGame;

    public GameObject ErrorAD;

    // Use this for initialization
    void Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }

        saveGame = Save.GetComponent<SaveGame>();
    }

    public void TextShow()
    {

    }

    public void VisitAD()
    {

        try
        {
            // If ads are switched off or none is ready, nothing plays and no reward follows; the
            // save below still runs.
            if (IAPHelper.ADState != "No_Ads")
            {
                if (Advertisement.IsReady())
                {
                    ShowOptions options = new ShowOptions();
                    // The reward is granted only from this callback, once the video reports its
                    // result.
                    options.resultCallback = HandleShowResult;

                    Advertisement.Show("rewardedVideo", options);
                }

            }
                        
            SaveGame.SaveMoney();
        }
        catch
        {

        }

    }

    /// <summary>
    /// Reward tiers by balance: below 100000 gives 500, below one million gives 2000, below ten
    /// million gives 5000, and beyond that 10000. For example, a balance of 250000 earns 2000,
    /// which is then saved.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            if (MoneyNums.Money < 100000)
            {
                MoneyNums.Money += 500;
            }
            else if (MoneyNums.Money >= 100000 && MoneyNums.Money < 1000000)
            {
                MoneyNums.Money += 2000;
            }
            else if (MoneyNums.Money >= 1000000 && MoneyNums.Money < 10000000)
            {
                MoneyNums.Money += 5000;
            }
            else if (MoneyNums.Money >= 10000000)
            {
                MoneyNums.Money += 10000;
            }
            SaveGame.SaveMoney();
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }

    /// <summary>
    /// Uses tiering like HandleShowResult but with larger sums of 500, 5000, 50000 and 100000. Its
    /// bounds are strict, so a balance of exactly 100000 matches no branch. It doesn't save.
    /// </summary>
    void MoneyTake(object sender, System.EventArgs e)
    {
        if (MoneyNums.Money < 100000)
        {
            MoneyNums.Money += 500;
        }
        else if (MoneyNums.Money > 100000 && MoneyNums.Money < 1000000)
        {
            MoneyNums.Money += 5000;
        }
        else if (MoneyNums.Money > 1000000 && MoneyNums.Money < 10000000)
        {
            MoneyNums.Money += 50000;
        }
        else if (MoneyNums.Money > 10000000)
        {
            MoneyNums.Money += 100000;
        }
    }

    /// <summary>
    /// Plays the default placement with no result callback, so no reward is tied to it.
    /// </summary>
    public void ShowInternalAD()
    {
        if (IAPHelper.ADState != "No_Ads")
        {
            Advertisement.Show();
        }
    }

    public void OnInternAdLoaded(object sender, System.EventArgs args)
    {
    }



    public void InHaveMorePanel()
    {
        HaveMorePanel.SetActive(false);
    }

    public void NoInternet()
    {
        NoInternetPanel.SetActive(false);
    }

    public void ErrorAdOFF()
    {
        ErrorAD.SetActive(false);
    }

}
