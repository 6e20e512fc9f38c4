/*
 * Serialized fields for one item: name, buy and sell price, ID, and a sprite.
 */
using UnityEngine;

public class ItemInfo : MonoBehaviour
{
    [SerializeField] public string ItemName;
    [SerializeField] public int ItemPrice;
    [SerializeField] public int SellPrice;
    [SerializeField] public int ID;
    [SerializeField] public Sprite ItemImage2;
}
