using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the staked-item count, which X2Helper sets through the static field.
/// </summary>
public class X2MoneySetHelper : MonoBehaviour
    //ShowItems count in add items to Jackpot
{
    public static int ItemsAdded;
    public Text ItemsAddedText;
    void Start()
    {
       
    }

    void Update()
    {
        ItemsAddedText.text = "Items: " + ItemsAdded + "/10";
    }
}
