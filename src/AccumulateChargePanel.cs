/*
 * Window for a cumulative charge or spend activity type: it lists each reward tier of that type as
 * an AccumulateActivityItem, shows the selected tier's rewards, and shows progress toward the next
 * tier. Create gathers the type's activities, shows a toast and stops if there are none, and
 * otherwise opens the window and calls InitPanel. InitPanel selects the current tier from
 * ActivitiesData.GetCurChargeData, fills the type texts and sprites, builds the items and sets the
 * tip and slider ends, while UpdateDisplay later redraws them without rebuilding. Items report
 * clicks through the static SetSelect, which reaches this window only while it is the current Wnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AccumulateChargePanel : MasterWnd
{
    public UILabel m_lbDesc1;
    public UILabel m_lbDesc2;
    public UILabel m_lbNextTip;
    public GameObject m_objReward;
    public GameObject m_objTreasureList;
    public GameObject m_btGetReward;
    public GameObject m_btCharge;
    public UISprite m_spTitle;
    public UISprite m_spTypeTip;
    public UISprite m_spSliderHead;
    public UISprite m_spSliderTail;
    private SortChildren m_sort = null;
    /// <summary>
    /// Activities of m_iAType as ActivitiesData held in objects, in the order GetDataByType returns
    /// them; SetSlider and UpdateNextTip treat the first and last entries as the two ends of the
    /// bar.
    /// </summary>
    private List<object> m_aDatas;
    private int m_iAType;
    private ActivitiesData m_selectData;
    /// <summary>
    /// Filled as item prefabs finish loading, so it can hold fewer entries than m_aDatas for a
    /// while.
    /// </summary>
    private List<AccumulateActivityItem> m_aItem = new List<AccumulateActivityItem>();

    void Start()
    {
        // The method names passed here must match ClickGetReward and ClickCharge for the buttons
        // to reach them.
        GlobalMethod.RegistObjectMessage(m_btGetReward, gameObject, "ClickGetReward");
        GlobalMethod.RegistObjectMessage(m_btCharge, gameObject, "ClickCharge");
    }
    public static void Create(int iAType)
    {
        List<object> aDatas = new List<object>();
        ActivitiesData.GetDataByType(iAType, aDatas);
        if (aDatas.Count == 0)
        {
            Toast.Show(UILabelEx.Get("暂无此活动！"), null, "DynamicPrefabs/UIToast/Toast");
            return;
        }
        Create("Activities/AccumulateChargePanel",
            null,
            go =>
            {
                AccumulateChargePanel wnd = go.GetComponent<AccumulateChargePanel>();
                wnd.InitPanel(aDatas, iAType);
            });
    }

    public static void SetSelect(ActivitiesData aData)
    {
        if (Wnd is AccumulateChargePanel) 
        {
            (Wnd as AccumulateChargePanel).SetSelectData(aData);
        }
    }

    private void SetSelectData(ActivitiesData aData)
    {
        // Rewards are rebuilt only when the selection changes, so clicking the selected tier again
        // leaves them untouched.
        if (m_selectData != aData)
        {
            m_selectData = aData;
            SetReward(m_selectData);
        }
    }

    private void InitPanel(List<object> aDatas, int iAType)
    {
        m_aDatas = aDatas;
        m_iAType = iAType;
        // The selection is set before the items are created so that the item holding m_selectData
        // can select itself in its load callback.
        ActivitiesData aData = ActivitiesData.GetCurChargeData(m_aDatas);
        SetSelectData(aData);
        UpdateTypeInfo();
        UpdateTreasure(null);
        UpdateNextTip(aData);
        SetSlider(aData);
    }

    public override void UpdateDisplay(object obj)
    {
        UpdateTreasure(null);
        ActivitiesData aData = ActivitiesData.GetCurChargeData(m_aDatas);
        UpdateNextTip(aData);
        SetSlider(aData);
    }

    private void SetSlider(ActivitiesData aData)
    {
        // The tail shows only when the current tier is the last one, there are at least five tiers
        // and that tier is not uncomplete; e.g. with four tiers it stays hidden.
        if (aData != m_aDatas.Last() || m_aDatas.Count < 5 || aData.GetCompeleteState() == (int)ENUM_ActiveStatus.ACTIVE_UNCOMPLETE)
        {
            m_spSliderTail.gameObject.SetActive(false);
        }
        else
        {
            m_spSliderTail.gameObject.SetActive(true);
        }
        // The head hides only at the very start: the current tier is the first one, nothing has
        // been accumulated and some amount is still needed.
        if (aData == m_aDatas[0] && aData.GetProgress() == 0 && aData.GetLeftTimes() != 0)
        {
            m_spSliderHead.gameObject.SetActive(false);
        }
        else
        {
            m_spSliderHead.gameObject.SetActive(true);
        }
    }

    private void UpdateTreasure(ActivitiesData aData)
    {
        if (aData == null)
        {
            // An empty item list means this is the first build, so one item is created per
            // activity; later calls with null only redraw the existing items.
            if (m_aItem.Count <= 0)
            {
                foreach (ActivitiesData childData in m_aDatas)
                {
                    AccumulateActivityItem.Create(childData, m_objTreasureList,
                        go =>
                        {
                            AccumulateActivityItem item = go.GetComponent<AccumulateActivityItem>();
                            m_aItem.Add(item);
                            // The item holding the selected tier calls its own OnClick, which
                            // marks it selected and reports back through SetSelect.
                            if (item.aData == m_selectData)
                            {
                                item.OnClick();
                            }
                        });
                }
                    
            }
            else
            {
                foreach (AccumulateActivityItem item in m_aItem)
                {
                    item.UpdateDis();
                }
            }
        }
        else
        {
            foreach (AccumulateActivityItem item in m_aItem)
            {
                if (item.aData == aData)
                {
                    item.UpdateDis();
                }
            }
        }
    }

    private void SetReward(ActivitiesData aData)
    {
        // Old reward widgets are destroyed before aData adds its own under m_objReward, and
        // SortChildren then lays the new children out.
        GlobalMethod.DestroyChildren(m_objReward.transform);
        aData.SetReward(m_objReward);
        if (m_sort == null)
        {
            // The SortChildren component is looked up once and cached for later calls.
            m_sort = m_objReward.GetComponent<SortChildren>();
        }
        m_sort.Resort(0.02f);
    }

    private void UpdateTypeInfo()
    {
        // A default G_ActiveEventData is used when the type has no activities; otherwise the first
        // activity supplies both description lines.
        G_ActiveEventData data = new G_ActiveEventData();
        List<object> aDatas = new List<object>();
        ActivitiesData.GetDataByType(m_iAType, aDatas);
        if (aDatas.Count != 0)
        {
            data = (aDatas[0] as ActivitiesData).GetData();
        }
        m_lbDesc1.text = "[FFC104]" + UILabelEx.Get(Converter.RealTrim(data.cDescript1)) + "[-]";
        m_lbDesc2.text = "[2dcf22]" + UILabelEx.Get(Converter.RealTrim(data.cDescript2)) + "[-]";
        switch (m_iAType)
        {
            case (int)ActivitiesType.eZijinActivation:
                m_spTitle.spriteName = "txt_chognzhixiaofeihuodong";
                m_spTitle.MakePixelPerfect();
                m_spTypeTip.spriteName = "txt_chongzhi";
                m_spTypeTip.MakePixelPerfect();
                m_spSliderHead.spriteName = "win_zijindutiao2";
                m_spSliderTail.spriteName = "win_zijindutiao2";
                break;
            case (int)ActivitiesType.eQingjinActivation:
                m_spTitle.spriteName = "txt_chongzhileijihuodong";
                m_spTitle.MakePixelPerfect();
                m_spTypeTip.spriteName = "txt_xiaofei";
                m_spTypeTip.MakePixelPerfect();
                m_spSliderHead.spriteName = "win_qingjindutuao2";
                m_spSliderTail.spriteName = "win_qingjindutuao2";
                break;
            default:
                Debug.LogError("not surpot type = " + m_iAType);
                break;
        }
    }

    private void UpdateNextTip(ActivitiesData aData)
    {
        int iProgress = aData.GetProgress();
        int iLeftTimes = aData.GetLeftTimes();
        string strProgress, strLeftTimes;
        // Dashes replace both numbers when the current tier is the last one, already received,
        // with zero progress.
        if (aData.GetCompeleteState() == (int)ENUM_ActiveStatus.ACTIVE_RECEVED && iProgress == 0 && aData == m_aDatas.Last())
        {
            strProgress = "--";
            strLeftTimes = "--";
        }
        else
        {
            strProgress = iProgress.ToString();
            // A negative remaining amount is shown as 0.
            if (iLeftTimes < 0)
            {
                iLeftTimes = 0;
            }
            strLeftTimes = iLeftTimes.ToString();
        }
        
        switch (m_iAType)
        {
            case (int)ActivitiesType.eZijinActivation:
                m_lbNextTip.text = UILabelEx.Format("已累计充值{0}钻石 离下一个宝箱激活需要充值{1}{2}[-]钻石", strProgress, "[ff8b00]", strLeftTimes);
                break;
            case (int)ActivitiesType.eQingjinActivation:
                m_lbNextTip.text = UILabelEx.Format("已累计消费{0}钻石 离下一个宝箱激活需要消费{1}{2}[-]钻石", strProgress, "[ff8b00]", strLeftTimes);
                break;
            default:
                Debug.LogError("not surpot type = " + m_iAType);
                break;
        }
        
    }

    private void ClickGetReward()
    {
        // Only a completed tier that has not been received sends a claim request; the other two
        // states just show a toast.
        switch ((ENUM_ActiveStatus)m_selectData.GetCompeleteState())
        {
            case ENUM_ActiveStatus.ACTIVE_RECEVED:
                Toast.Show(UILabelEx.Get("无法重复领取！"), null, "DynamicPrefabs/UIToast/Toast");
                break;
            case ENUM_ActiveStatus.ACTIVE_COMPLETED:
                ActivitiesNetMsg.SendActiveRequest(m_selectData.GetID());
                break;
            case ENUM_ActiveStatus.ACTIVE_UNCOMPLETE:
                Toast.Show(UILabelEx.Get("还没有达到领取条件，继续努力吧！"), null, "DynamicPrefabs/UIToast/Toast");
                break;
        }
    }

    private void ClickCharge()
    {
        Create("WndCharge");
    }
}
