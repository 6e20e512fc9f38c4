/*
 * Shows a rating prompt 600 seconds after start, unless the stored "Rated" string already says the
 * player answered. The three button handlers write their answer to PlayerPrefs and hide the panel.
 * The positive answer also grants 15000 money and saves it.
 */
using UnityEngine;

public class RateGameHelper : MonoBehaviour {

    public GameObject RatePanel;

    string Rated = "false";

	// Use this for initialization
	void Start () {

        if (PlayerPrefs.HasKey("Rated"))
        {
            Rated = PlayerPrefs.GetString("Rated");
        }

        if (Rated == "false")
        {
            // Invoke counts in seconds, so 600 means ten minutes. This timer is the only thing
            // that opens the panel.
            Invoke("RateGame", 600);
        }
    }
	
    void RateGame()
    {
        RatePanel.SetActive(true);
    }

    public void RateIsGood()
    {
        Application.OpenURL("market://details?id=com.examplestudio.casegame");
        MoneyNums.Money += 15000;
        SaveGame.SaveMoney();
        Rated = "true";
        PlayerPrefs.SetString("Rated", Rated);
        RatePanel.SetActive(false);
    }

    public void AskMeLater()
    {
        Rated = "false";
        // Re-arms the same timer and stores "false", so the prompt returns in this session and on
        // the next launch.
        Invoke("RateGame", 600);
        PlayerPrefs.SetString("Rated", Rated);
        RatePanel.SetActive(false);
    }

    public void NoLike()
    {
        RatePanel.SetActive(false);
        Rated = "true";
        PlayerPrefs.SetString("Rated", Rated);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
