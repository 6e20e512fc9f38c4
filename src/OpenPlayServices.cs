/*
 * Connects to Google Play Games, reports progress to its leaderboards and achievements, and keeps
 * a set of achievement flags in PlayerPrefs. Start first loads the saved flags, then activates the
 * platform and signs the player in. Only after a successful sign-in are the money, total-money and
 * cases-opened scores sent. The static report methods read the shared counters in MoneyNums,
 * CaseOpenedNums and LevelHelper at call time. The flags are the strings "true" or "false" and are
 * written back only when SaveAchivments is called.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

public class OpenPlayServices : MonoBehaviour
{
    /// <summary>
    /// Leaderboard IDs used by the report methods; each score goes to exactly one of them.
    /// </summary>
    const string leaderboardTotalMoney = "YOUR_LEADERBOARD_TOTAL_MONEY_ID";
    const string leaderboardMoney = "YOUR_LEADERBOARD_MONEY_ID";
    const string leaderboardOpenNum = "YOUR_LEADERBOARD_CASES_OPENED_ID";
    const string leaderboardLevel = "YOUR_LEADERBOARD_LEVEL_ID";

    /// <summary>
    /// Achievement IDs passed to GiveAchivment by other scripts.
    /// </summary>
    public static string achive100Case = "YOUR_ACHIEVEMENT_100_CASES_ID";
    public static string achive1000Case = "YOUR_ACHIEVEMENT_1000_CASES_ID";
    public static string achive5000Case = "YOUR_ACHIEVEMENT_5000_CASES_ID";
    public static string achive100000Money = "YOUR_ACHIEVEMENT_100000_MONEY_ID";
    public static string achive1000000Money = "YOUR_ACHIEVEMENT_1000000_MONEY_ID";
    public static string achive10000000Money = "YOUR_ACHIEVEMENT_10000000_MONEY_ID";
    public static string achiveOpenVK = "YOUR_ACHIEVEMENT_OPEN_GROUP_ID";

    public static string achiveLevel20 = "YOUR_ACHIEVEMENT_LEVEL_20_ID";
    public static string achiveLevel50 = "YOUR_ACHIEVEMENT_LEVEL_50_ID";
    public static string achiveLevel100 = "YOUR_ACHIEVEMENT_LEVEL_100_ID";



    /// <summary>
    /// Each flag is stored under a PlayerPrefs key of the same name and stays "false" when no key
    /// exists.
    /// </summary>
    public static string b_achive100Case = "false";
    public static string b_achive500Case = "false";
    public static string b_achive1000Case = "false";
    public static string b_achiveIphoneX = "false";
    public static string b_achive100000Money = "false";
    public static string b_achive1000000Money = "false";
    public static string b_achive10000000Money = "false";
    public static string b_achiveOpenVK = "false";
    public static string b_achiveWinHouse = "false";
    public static string b_achiveOpen100Major = "false";
    // Start is called before the first frame update
    void Start()
    {


        LoadAchivments();
        // Activation comes before Authenticate so that the Social calls go through the Play Games
        // platform.
        GooglePlayGames.PlayGamesPlatform.Activate();

        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("success");
                LeaderboardAdd();
                LeaderboardAddCaseOpened();
            }
            else
            {
                Debug.Log("no success");
            }

        });
    }
    public static void LeaderboardAdd()
    {
        // The double balance becomes the long score through its text form, so it has to print as a
        // plain whole number. The callback logs the same message whether or not the report
        // succeeded.
        Social.ReportScore(long.Parse(MoneyNums.Money.ToString()), leaderboardMoney, (bool success) =>
        {
            Debug.Log("Удачно добавлено");
        });
        Social.ReportScore(long.Parse(MoneyNums.TotalMoney.ToString()), leaderboardTotalMoney, (bool success) =>
        {
            Debug.Log("Удачно добавлено");
        });
    }
    public static void LeaderboardAddCaseOpened()
    {

        // Sends the current value of the shared case counter.
        Social.ReportScore(CaseOpenedNums.CaseOpened, leaderboardOpenNum, (bool success) =>
        {
            Debug.Log("Удачно добавлено");
        });        
        
    }

    public static void LeaderboardAddLevel()
    {

        // LevelHelper calls this on each level-up, so the board receives the new level.
        Social.ReportScore(LevelHelper.Level, leaderboardLevel, (bool success) =>
        {
            Debug.Log("Удачно добавлено");
        });

    }

    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }

    public void ShowAchivments()
    {
        Social.ShowAchievementsUI();
    }

    public static void GiveAchivment(string achivID)
    {
        // A progress of 100 marks the achievement complete; the result is ignored.
        Social.ReportProgress(achivID, 100, (bool success) =>
        {

        });
    }

    /// <summary>
    /// Writes all ten flags at once. Changes to the static fields are lost across sessions unless
    /// this runs.
    /// </summary>
    public static void SaveAchivments()
    {

        PlayerPrefs.SetString("b_achive100Case", b_achive100Case);
        PlayerPrefs.SetString("b_achive500Case", b_achive500Case);
        PlayerPrefs.SetString("b_achive1000Case", b_achive1000Case);

        PlayerPrefs.SetString("b_achiveIphoneX", b_achiveIphoneX);

        PlayerPrefs.SetString("b_achive100000Money", b_achive100000Money);
        PlayerPrefs.SetString("b_achive1000000Money", b_achive1000000Money);
        PlayerPrefs.SetString("b_achive10000000Money", b_achive10000000Money);

        PlayerPrefs.SetString("b_achiveOpenVK", b_achiveOpenVK);

        PlayerPrefs.SetString("b_achiveWinHouse", b_achiveWinHouse);
        PlayerPrefs.SetString("b_achiveOpen100Major", b_achiveOpen100Major);


    }

    void LoadAchivments()
    {
        // Each key is read only if present, so missing keys keep the in-memory value.
        if (PlayerPrefs.HasKey("b_achive100Case"))
        {
            b_achive100Case = PlayerPrefs.GetString("b_achive100Case");
        }
        if (PlayerPrefs.HasKey("b_achive500Case"))
        {
            b_achive500Case = PlayerPrefs.GetString("b_achive500Case");
        }
        if (PlayerPrefs.HasKey("b_achive1000Case"))
        {
            b_achive1000Case = PlayerPrefs.GetString("b_achive1000Case");
        }

        if (PlayerPrefs.HasKey("b_achiveIphoneX"))
        {
            b_achiveIphoneX = PlayerPrefs.GetString("b_achiveIphoneX");
        }

        if (PlayerPrefs.HasKey("b_achive100000Money"))
        {
            b_achive100000Money = PlayerPrefs.GetString("b_achive100000Money");
        }
        if (PlayerPrefs.HasKey("b_achive1000000Money"))
        {
            b_achive1000000Money = PlayerPrefs.GetString("b_achive1000000Money");
        }
        if (PlayerPrefs.HasKey("b_achive10000000Money"))
        {
            b_achive10000000Money = PlayerPrefs.GetString("b_achive10000000Money");
        }
        if (PlayerPrefs.HasKey("b_achiveOpenVK"))
        {
            b_achiveOpenVK = PlayerPrefs.GetString("b_achiveOpenVK");
        }
        if (PlayerPrefs.HasKey("b_achiveWinHouse"))
        {
            b_achiveWinHouse = PlayerPrefs.GetString("b_achiveWinHouse");

        }
        if (PlayerPrefs.HasKey("b_achiveOpen100Major"))
        {
            b_achiveOpen100Major = PlayerPrefs.GetString("b_achiveOpen100Major");

        }


    }


}
