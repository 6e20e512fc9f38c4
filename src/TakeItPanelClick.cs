/*
 * Forwards mouse clicks on this object's collider to TakeItHelper.TakeIt, caching that component
 * in Start.
 */
using UnityEngine;

public class TakeItPanelClick : MonoBehaviour
{
    public GameObject TakeItHelperObj;
    TakeItHelper takeItHelper;

    void OnMouseDown()
    {
        takeItHelper.TakeIt();
    }

    void Start()
    {
        
        takeItHelper = TakeItHelperObj.GetComponent<TakeItHelper>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
