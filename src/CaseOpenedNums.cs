/*
 * Static counter of opened cases, raised in CaseScript.OpenCase by MultiplyNum.
 */
using UnityEngine;

public class CaseOpenedNums : MonoBehaviour
{
    public static int CaseOpened = 0;
}
