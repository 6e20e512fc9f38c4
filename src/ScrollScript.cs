using UnityEngine;

/// <summary>
/// Only holds a CaseScript reference set in the Inspector.
/// </summary>
public class ScrollScript : MonoBehaviour 
{
    public CaseScript cs;

    // Update is called once per frame
    void Update () 
    {

    }
}
