/*
 * Serializable holder for three AllItemsInfo arrays: Low, Normal and Good.
 */
using UnityEngine;

[System.Serializable]
public class WSprites {

    public AllItemsInfo[] Low;
    public AllItemsInfo[] Normal;
    public AllItemsInfo[] Good;
}
