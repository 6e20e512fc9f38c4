using UnityEngine;

/// <summary>
/// One item of a case tier in WSprites. Serializable so it shows in the Inspector.
/// </summary>
[System.Serializable]
public class AllItemsInfo
{
    public string ItemName;
    public int ItemPrice;
    public Sprite GameImage;
}
