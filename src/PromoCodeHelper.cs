/*
 * Redeems three one-time promo codes typed by the player. Start restores each code's used flag
 * from PlayerPrefs. ActivateCode requires a balance of at least 20000 and compares the typed text
 * with the codes in order. On a match whose flag is still "false", it grants the reward and saves
 * the flag as "true". The x2 flag is public and static so other scripts can read it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PromoCodeHelper : MonoBehaviour
{
    public GameObject PromoCodePanel;
    public GameObject LevelHelperObj;
    public Text PromoCodeText;
    public Text TextForError;
    string GiveMoneyPromo = "IxdaDexGM";
    string GiveLevelPromo = "IxdaDexGL";
    string GiveX2CasePromo = "IxdaDexX2";
    string isPromoActivate = "false";
    string isPromoLevelActivate = "false";
    public static string isPromoX2CaseActivate = "false";
    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.HasKey("PromoCode"))
        {
            isPromoActivate = PlayerPrefs.GetString("PromoCode");
        }
        if(PlayerPrefs.HasKey("PromoCodeLevel"))
        {
            isPromoLevelActivate = PlayerPrefs.GetString("PromoCodeLevel");
        }
        if (PlayerPrefs.HasKey("PromoCodeX2Case"))
        {
            isPromoX2CaseActivate = PlayerPrefs.GetString("PromoCodeX2Case");
        }
    }

    public void ActivateCode()
    {
        // The balance check comes first, so below 20000 no code is compared at all.
        if(MoneyNums.Money >= 20000)
        {
            if (PromoCodeText.text == GiveMoneyPromo && isPromoActivate == "false")
            {

                // Random.Range with ints excludes the maximum, so rand is 0 to 99. Values 0–70 (71
                // chances) pay 100–4999, 71–90 (20 chances) pay 5000–19999, and 91–99 (9 chances)
                // pay 20000–49999.
                int rand = Random.Range(0, 100);
                if (rand <= 70)
                {
                    
                    double aloneRand = Random.Range(100, 5000);
                    MoneyNums.Money += aloneRand;
                    TextForError.text = "Вы получили: " + aloneRand;

                }
                else if (rand > 70 && rand <= 90)
                {

                    double aloneRand = Random.Range(5000, 20000);
                    MoneyNums.Money += aloneRand;
                    TextForError.text = "Вы получили: " + aloneRand;

                }
                else if (rand > 90)
                {

                    double aloneRand = Random.Range(20000, 50000);
                    MoneyNums.Money += aloneRand;
                    TextForError.text = "Вы получили: " + aloneRand;
                }

                // The flag is saved after any of the three bands, so the code works once per saved
                // profile.
                isPromoActivate = "true";
                PlayerPrefs.SetString("PromoCode", isPromoActivate);

            }
            else if (PromoCodeText.text == GiveLevelPromo && isPromoLevelActivate == "false")
            {
                // Each call adds 1000 points and so crosses the threshold once, giving two levels
                // in total. AllPoints is saved again afterwards.
                LevelHelperObj.GetComponent<LevelHelper>().AddPointsPromo(1000);
                LevelHelperObj.GetComponent<LevelHelper>().AddPointsPromo(1000);
                isPromoLevelActivate = "true";
                PlayerPrefs.SetString("PromoCodeLevel", isPromoLevelActivate);
                TextForError.text = "Вы получили: " + "+2 лвл";
                PlayerPrefs.SetInt("AllPoints", LevelHelper.AllPoints);

            }
            else if(PromoCodeText.text == GiveX2CasePromo && isPromoX2CaseActivate == "false")
            {
                // Only the flag is set here; the reward itself depends on code that reads
                // isPromoX2CaseActivate.
                isPromoX2CaseActivate = "true";
                PlayerPrefs.SetString("PromoCodeX2Case", isPromoX2CaseActivate);
                TextForError.text = "Успешно активированно";
            }
            else
            {
                // Reached both for an already used code and for text that matches no code.
                TextForError.text = "Вы уже активировали этот промо-код";
            }

        }
        else
        {
            TextForError.text = "У вас денег меньше 20000";
        }
    }

    public void OpenPanelPromoCode()
    {
        PromoCodePanel.SetActive(true);
    }
    public void ClosePanelPromoCode()
    {
        PromoCodePanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
