/*
 * Holds the balance and lifetime total as static doubles that every script reaches through Money
 * and TotalMoney. Update writes the balance to MoneyText every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyNums : MonoBehaviour
{
    private static double totalMoney;
    string s_convMoney;
    private string[] roundMoney;
    /// <summary>
    /// The balance starts at 1000 until loading or a language choice replaces it.
    /// </summary>
    static double money = 1000;
    public Text MoneyText;
    public Text TotalMoneyText;
    string s;
    public static double Money
    {
        get
        {
			return money;
		}
        set
        {
            money = value;
        }
    }
    public static double TotalMoney
    {
        get
        {
			return totalMoney;
		}
        set
        {
            totalMoney = value;
        }
    }


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Pressing C adds fixed amounts straight to the backing fields and the opened-case
        // counter.
        if (Input.GetKeyDown(KeyCode.C))
        {
			money += 50000000;
			totalMoney += 500000000;
            CaseOpenedNums.CaseOpened += 98;
        }


		MoneyText.text =money.ToString();
		
		
    }
}
