using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The case-opening reel on the Roulette object: builds the reel of the case on show, takes the
/// price on Buy, spins the reel to a stop and gives the item it stops on.
/// </summary>
public class CaseScript : MonoBehaviour
{
    /// <summary>
    /// Per case number, that case's Low, Normal and Good items.
    /// </summary>
    public WSprites[] ws;
    public int currentCase;
    public static bool JackPot = false;

    public GameObject ScrollPanel;
    public GameObject RoulleteItem;
    public GameObject Inventory;
    public GameObject PanelWin;
    public Image Drop;

    /// <summary>
    /// The ScrollPanel offsets before any spin; TakeItHelper puts the reel back with them.
    /// </summary>
    public Vector2 ScrollPanelPos;
    public Vector2 ScrollPanelRight;

    bool openCase = false;
    private float velocity = 3f;
    private float scrollSpeed = -20f;

    void Start()
    {
        ScrollPanelPos = ScrollPanel.GetComponent<RectTransform>().offsetMin;
        ScrollPanelRight = ScrollPanel.GetComponent<RectTransform>().offsetMax;
    }

    void Update()
    {
        RoulleteStart();
    }

    /// <summary>
    /// Builds 50 tiles of the current case: mostly Low, fewer Normal, rarely Good.
    /// </summary>
    public void SimulateCases()
    {
        foreach (Transform t in ScrollPanel.transform)
        {
            Destroy(t.gameObject);
        }

        for (int i = 0; i < 50; i++)
        {
            int n = Random.Range(0, 100);
            AllItemsInfo[] tier = ws[currentCase].Low;
            if (n >= 97)
            {
                tier = ws[currentCase].Good;
            }
            else if (n >= 80)
            {
                tier = ws[currentCase].Normal;
            }
            AllItemsInfo item = tier[Random.Range(0, tier.Length)];

            GameObject RoulleteObj = Instantiate(RoulleteItem, ScrollPanel.transform.position, Quaternion.identity);
            RoulleteObj.transform.SetParent(ScrollPanel.transform);
            RoulleteObj.transform.localScale = new Vector2(1, 1);

            RoulleteObj.GetComponent<Image>().sprite = item.GameImage;
            ItemInfo info = RoulleteObj.GetComponent<ItemInfo>();
            info.ItemName = item.ItemName;
            info.ItemPrice = item.ItemPrice;
        }
    }

    /// <summary>
    /// The Buy button. It is added twice, so a call while the reel turns does nothing.
    /// </summary>
    public void OpenCase(int caseNum)
    {
        if (!DemonstrationHelper.isRoulleteSimulate && MoneyNums.Money >= DemonstrationHelper.i_CasePrice)
        {
            MoneyNums.Money -= DemonstrationHelper.i_CasePrice;
            CaseOpenedNums.CaseOpened += MultiplyCases.MultiplyNum;
            DemonstrationHelper.isRoulleteSimulate = true;
            openCase = true;
            scrollSpeed = -10;
            velocity = Random.Range(1.2f, 1.7f);
        }
    }

    void RoulleteStart()
    {
        if (openCase)
        {
            scrollSpeed = Mathf.MoveTowards(scrollSpeed, 0, velocity * Time.deltaTime);
            ScrollPanel.transform.Translate(new Vector2(scrollSpeed, 0) * Time.deltaTime);
            RaycastHit2D hit = Physics2D.Raycast(Vector2.down, Vector2.up);

            if (hit.collider != null)
            {
                if (scrollSpeed == 0)
                {
                    openCase = false;
                    ItemInfo info = hit.collider.gameObject.GetComponent<ItemInfo>();
                    InventoryHelper inventory = Inventory.GetComponent<InventoryHelper>();
                    for (int i = 0; i < MultiplyCases.MultiplyNum; i++)
                    {
                        inventory.AddNewItemInventory(info.ItemName + ";" + info.ItemPrice);
                    }
                    PanelWin.SetActive(true);
                    Drop.sprite = hit.collider.gameObject.GetComponent<Image>().sprite;
                    DemonstrationHelper.isRoulleteSimulate = false;
                    SaveGame.SaveMoney();
                }
            }
            else if (scrollSpeed < 4)
            {
                // Between tiles the reel keeps moving, so it cannot come to rest on a gap.
                scrollSpeed = Mathf.MoveTowards(scrollSpeed, -5, velocity * Time.deltaTime);
            }
        }
    }
}
