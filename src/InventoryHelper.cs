/*
 * Keeps the inventory in two forms: as UI tiles under Inventory, and as the static AllSavedThings
 * string, where each item is written as name;price followed by a comma. AddNewItemInventory
 * creates a tile and appends to the string. DeleteInventoryItems removes entries from the string,
 * destroys every tile, re-adds the remaining entries, then calls SaveGame.SaveMoney.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryHelper : MonoBehaviour
{
    public GameObject Roullete;

    public GameObject AllitemsIdsGameobject;

    public GameObject Inventory;
    public GameObject ItemGameobject;

    public GameObject InventoryContent;

    public static string AllSavedThings;
    public GameObject HomeMenu;

    // Start is called before the first frame update
    void Start()
    {
                
    }

    /// <summary>
    /// Splits name;price at the semicolon; "HP Spectre 13;89990" gives name HP Spectre 13 and price
    /// 89990. The sprite comes from ItemImage at the index where ItemNamePrice equals the whole
    /// string; if nothing matches, the prefab's sprite stays. Any exception is caught and
    /// discarded.
    /// </summary>
    public void AddNewItemInventory(string itemNamePrice)
    {
        try
        {
            AllItemsIDS ItemsInfo = AllitemsIdsGameobject.GetComponent<AllItemsIDS>();

            GameObject NewInventoryItem = Instantiate(ItemGameobject);
            NewInventoryItem.transform.SetParent(Inventory.transform);
            NewInventoryItem.transform.localScale = new Vector3(1, 1, 1);

            SellGame NewItemSellInfo = NewInventoryItem.GetComponent<SellGame>();
            Image NewItemInfo = NewInventoryItem.GetComponent<Image>();

            CaseScript CaseInfo = Roullete.GetComponent<CaseScript>();
            
            Debug.Log("ITEM NAME = " + itemNamePrice);
            string[] splitedInformation = itemNamePrice.Split(';');

            string itemName = splitedInformation[0];
            int itemPrice = int.Parse(splitedInformation[1]);

            for (int i = 0; i < ItemsInfo.ItemNamePrice.Length; i++)
            {
                if (ItemsInfo.ItemNamePrice[i] == itemNamePrice)
                {
                    NewItemInfo.sprite = ItemsInfo.ItemImage[i];
                    break;
                }
            }

            NewItemSellInfo.ItemName = itemName;
            NewItemSellInfo.Price = itemPrice;

            // Every entry ends with a comma, so the string always ends with one once any item has
            // been added.
            AllSavedThings += itemNamePrice + ",";

            Text ItemPriceText = NewInventoryItem.transform.GetChild(0).GetChild(0).GetComponent<Text>();
            ItemPriceText.text = itemPrice.ToString() + "₽";
        }

        catch
        {

        }
    }

    public void Update()
    {
        // Pressing F adds a fixed item and then saves.
        if (Input.GetKeyDown(KeyCode.F))
        {
            AddNewItemInventory("HP Spectre 13;89990");
            SaveGame.SaveMoney();
        }
    }

    public void DeleteInventoryItems(string[] itemNamePrices)
    {
        // The trailing comma leaves an empty last element, which both loops skip through Length -
        // 1. Each requested entry clears only its first match, so "A;1,B;2,A;1," with ["A;1"]
        // rebuilds as "B;2,A;1,".
        string[] AllThings = AllSavedThings.Split(',');
            
        for (int i = 0; i < itemNamePrices.Length; i++)
        {
            for (int k = 0; k < AllThings.Length - 1; k++)
            {
                if (itemNamePrices[i] == AllThings[k])
                {
                    Debug.Log("itemNamePrices[i] = " + itemNamePrices[i]);
                    AllThings[k] = null;
                    break;
                }
            }
        }

        int inventChild = InventoryContent.transform.childCount;

        // Indexing by i stays valid because Destroy does not remove children until the end of the
        // frame.
        for (int i = 0; i < inventChild; i++)
        {
            Destroy(InventoryContent.transform.GetChild(i).gameObject);
        }

        // Cleared because AddNewItemInventory appends each surviving entry again during the
        // rebuild.
        AllSavedThings = string.Empty;

        for (int i = 0; i < AllThings.Length - 1; i++)
        {
            Debug.Log(AllThings[i]);
            if (AllThings[i] != string.Empty && AllThings[i] != null)
            {
                AddNewItemInventory(AllThings[i]);
            }
        }

        SaveGame.SaveMoney();
    }

    public void CloseInventory()
    {
        HomeMenu.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
