/*
 * Lets the player open a case at one, two or three times its price. Each button handler highlights
 * its own button and stores the factor in the static MultiplyNum. It then sets
 * DemonstrationHelper.i_CasePrice to MultipliedPrice times that factor and asks the
 * DemonstrationHelper to refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplyCases : MonoBehaviour
{
    public GameObject DemonstrationHelperObj;

    public Image MultiplyBtnX1;
    public Image MultiplyBtnX2;
    public Image MultiplyBtnX3;

    public static int MultiplyNum = 1;

    private DemonstrationHelper demonstrationHelper;


    public Color NormalColor;
    public Color MultipliedColor;
    // Start is called before the first frame update
    void Start()
    {
        // DemonstrationHelperObj must carry a DemonstrationHelper; the handlers call it without
        // null checks.
        demonstrationHelper = DemonstrationHelperObj.GetComponent<DemonstrationHelper>();
    }

    public void MultiPlyX1()
    {
        // Ignored while the roulette simulation runs, so the price cannot change mid-spin. For
        // example, MultipliedPrice 35 with x3 gives an i_CasePrice of 105.
        if(!DemonstrationHelper.isRoulleteSimulate)
        {
            MultiplyBtnX1.color = MultipliedColor;
            MultiplyBtnX2.color = NormalColor;
            MultiplyBtnX3.color = NormalColor;
            MultiplyNum = 1;
            DemonstrationHelper.i_CasePrice = DemonstrationHelper.MultipliedPrice * MultiplyNum;
            demonstrationHelper.DemonstrationMultiply();
        }

    }
    public void MultiPlyX2()
    {
        if (!DemonstrationHelper.isRoulleteSimulate)
        {
            MultiplyBtnX1.color = NormalColor;
            MultiplyBtnX2.color = MultipliedColor;
            MultiplyBtnX3.color = NormalColor;
            MultiplyNum = 2;
            DemonstrationHelper.i_CasePrice = DemonstrationHelper.MultipliedPrice * MultiplyNum;
            demonstrationHelper.DemonstrationMultiply();
        }

    }
    public void MultiPlyX3()
    {
        if (!DemonstrationHelper.isRoulleteSimulate)
        {
            MultiplyBtnX1.color = NormalColor;
            MultiplyBtnX2.color = NormalColor;
            MultiplyBtnX3.color = MultipliedColor;
            MultiplyNum = 3;
            DemonstrationHelper.i_CasePrice = DemonstrationHelper.MultipliedPrice * MultiplyNum;
            demonstrationHelper.DemonstrationMultiply();
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
