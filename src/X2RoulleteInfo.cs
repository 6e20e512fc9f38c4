/*
 * Tags a reel tile with its result name, X2 or Stone, which X2Helper reads when the reel stops.
 */
using UnityEngine;

public class X2RoulleteInfo : MonoBehaviour
{
    public string ItemName;
}
