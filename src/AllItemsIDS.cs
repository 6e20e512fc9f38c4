using UnityEngine;

/// <summary>
/// The catalogue of every item: ItemNamePrice holds "name;price" and ItemImage the picture of the
/// entry at the same index.
/// </summary>
public class AllItemsIDS : MonoBehaviour
{
    public string[] ItemNamePrice;
    public Sprite[] ItemImage;
}
