/*
 * Shows the first-charge reward bag with a recharge button and a claim button. After a one-frame
 * wait, InitPanel takes the first activity of the first-pay type; if none exist, a toast is shown
 * and the window is destroyed. Otherwise UpdateDisplay lays out the reward icons and the claim
 * click branches on the completion state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FirstChargePanel : MasterWnd 
{
    public GameObject m_btCharge;
    public GameObject m_btRecive;
    public GameObject m_objReward;

    ActivitiesData m_chargeData;
    

	// Use this for initialization
	void Start ()
    {
        GlobalMethod.RegistObjectMessage(m_btCharge, gameObject, "ClickCharge", UIButtonMessage.Trigger.OnClick, true);
        GlobalMethod.RegistObjectMessage(m_btRecive, gameObject, "ClickRecive", UIButtonMessage.Trigger.OnClick, true);
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

	public static void Create()
	{
		Create("Activities/FirstChargePanel");
	}

    protected override IEnumerator InitDisplay()
    {
        yield return 0;
        InitPanel();
    }
	
    void InitPanel()
    {
        List<object> dataList = new List<object>();
        ActivitiesData.GetDataByType((int)ENUM_ACTIVE_TYPE.ACTIVE_FIRST_PAY_PACKET, dataList);
        // With no activity the window destroys itself, so m_chargeData is never used while null.
        if (dataList.Count <= 0)
        {
            Toast.Show(UILabelEx.Get("亲，首充礼包活动已经结束啦"), null, "DynamicPrefabs/UIToast/Toast");
            Destroy(this.gameObject);
            return;
        }
        // Only the first entry is used when several exist.
        m_chargeData = (ActivitiesData)dataList[0];
        UpdateDisplay();       
    }

    public override void UpdateDisplay(object obj)
    {
        // Clearing first keeps repeated refreshes from doubling the icons.
        GlobalMethod.DestroyChildren(m_objReward.transform);
        List<Transform> trans =  m_chargeData.SetReward(m_objReward);
        // Lays out the transforms returned by SetReward in a grid.
        SortChildren.Sort(trans, 85, 85, 1, 4, SortChildren.Side.Left, false);
    }
        
    void ClickCharge()
    {
        ChargeWnd.Create();
    }

    void ClickRecive()
    {
		// States other than the three handled here do nothing on click.
		ENUM_ActiveStatus status = (ENUM_ActiveStatus)m_chargeData.GetCompeleteState();
        if (status == ENUM_ActiveStatus.ACTIVE_NOT_FINISHED)
        {
            Toast.Show(UILabelEx.Get("进行一次充值才可以领取哦！"), null, "DynamicPrefabs/UIToast/Toast");
        }
        else if (status == ENUM_ActiveStatus.ACTIVE_RECEVED)
        {
            Toast.Show(UILabelEx.Get("您已经领取过礼包了！"), null, "DynamicPrefabs/UIToast/Toast");
        }
        else if (status == ENUM_ActiveStatus.ACTIVE_COMPLETED)
        {
            ActivitiesNetMsg.SendActiveRequest(m_chargeData.GetID());
        }
    }
}
