/*
 * Represents one pickable inventory row in the X2 add-item panel. SelectItem copies the row's
 * sprite, name and price into a SelectedJackpotObj under the panel tagged
 * JackpotDemonstrationPanel, which X2Helper.AddItems later reads as the stake, then destroys the
 * row so each row can be picked only once. The static ItemsSelected caps picks at 10 across all
 * rows, and X2Helper and X2WinPanelClose reset it to 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class X2ItemInfo : MonoBehaviour
{

    public string ItemName;
    public int ItemPrice;
    public GameObject JackpotDemonstrationPanel;
    public GameObject SelectedJackpotObj;
    Text AddedItemsText;
    /// <summary>
    /// Shared by every row; Update redraws the counter each frame so that resets made elsewhere
    /// show up.
    /// </summary>
    public static int ItemsSelected = 0;
    // Start is called before the first frame update
    void Start()
    {
        AddedItemsText = GameObject.FindGameObjectWithTag("ItemLengthText").GetComponent<Text>();
        JackpotDemonstrationPanel = GameObject.FindGameObjectWithTag("JackpotDemonstrationPanel");
    }

    /// <summary>
    /// Select X2 items/Inventory items at add items to spin
    /// </summary>
    public void SelectItem()
    {
        // Takes the shared lock on every call, even when the cap has already been reached.
        JackpotHelper.roulleteStarted = true;

        if (ItemsSelected < 10)
        {
            ItemsSelected++;
            AddedItemsText.text = ItemsSelected + "/10";

            GameObject JackpotSelectObj = Instantiate(SelectedJackpotObj, JackpotDemonstrationPanel.transform.position, Quaternion.identity);
            JackpotSelectObj.transform.SetParent(JackpotDemonstrationPanel.transform);
            JackpotSelectObj.transform.localScale = new Vector3(1, 1, 1);
            JackpotSelectObj.GetComponent<Image>().sprite = transform.GetChild(0).GetComponent<Image>().sprite;
            JackpotSelectObj.GetComponent<SelectedJackpotItemHelper>().ItemName = transform.GetComponent<X2ItemInfo>().ItemName;
            JackpotSelectObj.GetComponent<SelectedJackpotItemHelper>().ItemPrice = transform.GetComponent<X2ItemInfo>().ItemPrice;
            Destroy(gameObject);
        }
    }

    void Update()
    {
        AddedItemsText.text = ItemsSelected + "/10";
    }
}
