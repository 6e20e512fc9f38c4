/*
 * Empty MonoBehaviour; its click, start and per-frame hooks do nothing.
 */
using UnityEngine;

public class X2CaseTakePanel : MonoBehaviour
{
    private void OnMouseDown()
    {

    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
