/*
 * Builds one row of an activity reward list. CreateItem packs a row index and an ActivitiesData
 * record into a Param and hands it to AssetBundleLoader.AddChild together with the prefab path.
 * Ready casts that object back and calls Init. Init hooks up the two buttons and sets their state,
 * writes a condition text that depends on the activity type, and fills up to six reward slots. The
 * row layout then depends on how many slots were filled. After that, ClickDone sends the player to
 * the place where the condition can be met, and ClickGet sends a claim request only for a
 * completed activity.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ActivityAwardItem : MonoBehaviour
{
    /// <summary>
    /// Prefab that CreateItem asks AssetBundleLoader.AddChild to instantiate under the given
    /// parent.
    /// </summary>
    private const string PATH = "DynamicPrefabs/Activities/ActivityAwardItem";

    private const int WINDOWN_HEIGHT1 = 100;
    private const int WINDOWN_HEIGHT2 = 183;

    /// <summary>
    /// Six reward slots, filled from the front by CommonReward; InitReward hides every slot past
    /// the last one filled.
    /// </summary>
    public PropItem[] m_rewardItem = new PropItem[6];

    public GameObject m_btGet;    
    public GameObject m_btDone;
    public GameObject m_line;
    public UILabel m_lbExplain;
    public UILabel m_lbBtDoneTip;
    public UILabel m_lbBtGetTip;

    /// <summary>
    /// Index of the next free slot in m_rewardItem, and so also the number of rewards shown;
    /// InitReward resets it to zero and Init reads it afterwards to choose the layout.
    /// </summary>
    private int m_iAwardCount = 0;
    private ActivitiesData m_data;

    /// <summary>
    /// AddChild carries a single object, so the row index and the activity record travel together
    /// in this struct.
    /// </summary>
    private struct Param
    {
        public int iIndex;
        public ActivitiesData adata;
    }

    void Start()
    {
    }

    static public void CreateItem(int iIndex, ActivitiesData data, GameObject parent, AssetBundleLoader.DelegateAdded onFinish)
    {
        Param param = new Param();
        param.iIndex = iIndex;
        param.adata = data;
        AssetBundleLoader.AddChild(parent, PATH, param, onFinish);
    }

    /// <summary>
    /// The cast needs the object to be the Param built by CreateItem; any other type throws
    /// InvalidCastException. The GameObject is renamed to the activity's ID.
    /// </summary>
    private void Ready(object param)
    {
        Param pdata = (Param)param;
        name = pdata.adata.GetID().ToString();
        Init(pdata.iIndex, pdata.adata);
    }

    private void Init(int iIndex, ActivitiesData data)
    {
        // The handlers are bound by method name string, so renaming ClickDone or ClickGet would
        // silently break these buttons.
        GlobalMethod.RegistObjectMessage(m_btDone, gameObject, "ClickDone", UIButtonMessage.Trigger.OnClick, true);
        GlobalMethod.RegistObjectMessage(m_btGet, gameObject, "ClickGet", UIButtonMessage.Trigger.OnClick, true);

        m_data = data;
        SetButtonState(data.GetCompeleteState());

        //活动说明
        G_ActiveEventData cdata = data.GetData();
        // The condition text comes from GetData(), while the rewards come from a separate record
        // returned by GetReward().
        InitExplain(iIndex, cdata.iType, cdata.fProperty1, cdata.fProperty2);
        // 奖励初始化
        InitReward(data);

        // This check has to run after InitReward, because only then does m_iAwardCount hold the
        // real count. With two rewards, for example, both buttons move to (264, -100) and the line
        // to (155, -130); with four to six rewards they keep their prefab positions.
        if (m_iAwardCount <= 3)
        {
            m_btGet.transform.localPosition = new Vector3(264, -100, 0);
            m_btDone.transform.localPosition = new Vector3(264, -100, 0);
            m_line.transform.localPosition = new Vector3(155, -130, 0);
        }
    }

    private void InitExplain(int iIndex, int iType, float fCount1, float fCount2)
    {
        // The text starts with the row number and a separator, e.g. index 3 gives "3、", and the
        // condition text is appended to that.
        string strExplain = iIndex+ "、";
        // fCount1 is the threshold or the ID the condition refers to, and it is cut to an int for
        // display. Each case also sets the caption of the done button.
        switch (iType)
        {
            case 1:
                strExplain += UILabelEx.Format("累计充值{0}钻石 奖励", (int)fCount1);
                m_lbBtDoneTip.text = "马上充值";
                break;
            case 2:
                strExplain += UILabelEx.Format("单笔充值{0}钻石 奖励", (int)fCount1);
                m_lbBtDoneTip.text = "马上充值";
                break;
            case 3:
                strExplain += UILabelEx.Format("累计充值{0}钻石 奖励", (int)fCount1);
                m_lbBtDoneTip.text = "马上充值";
                break;
            case 4:
                strExplain += UILabelEx.Format("单笔消费{0}钻石 奖励", (int)fCount1);
                m_lbBtDoneTip.text = "马上充值";
                break;
            case 5:
                strExplain += UILabelEx.Format("累计登陆{0}天 奖励", (int)fCount1);
                m_lbBtDoneTip.text = "未完成";
                break;
            case 6:
                strExplain += UILabelEx.Format("领主等级达到{0}级 奖励", (int)fCount1);
                m_lbBtDoneTip.text = "未完成";
                break;
            case 7:
                strExplain += UILabelEx.Format("宠物等级达到{0}级 奖励", (int)fCount1);
                m_lbBtDoneTip.text = "未完成";
                break;
            case 8:
                strExplain += UILabelEx.Format("军队等级达到{0}级 奖励", (int)fCount1);
                m_lbBtDoneTip.text = "马上升级";
                break;
            // Type 9 appends nothing, so only the index prefix is shown and the done caption keeps
            // its prefab text.
            case 9:
                break;
            case 10:
                // Type 10 treats fCount1 as an army ID. The army name is decoded from UTF-8 bytes,
                // trimmed and localized. If the lookup fails, the whole text is replaced by a
                // configuration error message, which drops the index prefix as well.
                G_Army army = new G_Army();
                if (ScriptInfo.GetArmyBase((int)fCount1, ref army))
                {
                    strExplain += UILabelEx.Format("获得军队{0} 奖励", UILabelEx.Get(Converter.RealTrim(Encoding.UTF8.GetString(army.cArmyName))));
                    m_lbBtDoneTip.text = "未完成";
                }
                else
                {
                    Debug.LogError("error army id = " + (int)fCount1);
                    strExplain = "配置错了，亲！";
                }
                break;
            case 11:
                strExplain += UILabelEx.Format("军衔等级达到{0}级 奖励", (int)fCount1);
                m_lbBtDoneTip.text = "马上升级";
                break;
            case 12:
                strExplain += UILabelEx.Format("竞技场排名达到第{0}名 奖励", (int)fCount1);
                m_lbBtDoneTip.text = "马上战斗";
                break;
            case 13:
                strExplain += UILabelEx.Format("累计金币达到{0}  奖励", (int)fCount1);
                m_lbBtDoneTip.text = "未完成";
                break;
            case 14:
                strExplain += UILabelEx.Format("累计食物达到{0}  奖励", (int)fCount1);
                m_lbBtDoneTip.text = "未完成";
                break;
            case 15:
                strExplain += UILabelEx.Format("累计文明度达到{0}  奖励", (int)fCount1);
                m_lbBtDoneTip.text = "未完成";
                break;
            case 16:
                List<G_TalentStatus> listGTS = new List<G_TalentStatus>();
                // Type 16 treats fCount1 as a talent ID and uses only the first status entry
                // returned; a count of zero counts as a configuration error.
                int icount = ScriptInfo.GetTalentStatus((int)fCount1, listGTS);
                if (icount > 0)
                {
                    strExplain += UILabelEx.Format("学会潜能{0} 奖励", UILabelEx.Get(Converter.RealTrim(Encoding.UTF8.GetString(listGTS[0].strName))));
                    m_lbBtDoneTip.text = "未完成";
                }
                else
                {
                    Debug.LogError("error telent id = " + (int)fCount1);
                    strExplain = "配置错了，亲！";
                }
                break;
            case 17:
                G_FightingScene gfs = new G_FightingScene();
                int campType = 0;
                int stageID = 0;
                int diff = 0;
                // Type 17 treats fCount1 as a packed dungeon key that DecodeDuplicate splits into
                // camp, stage and difficulty. Only stage and difficulty feed the scene lookup, and
                // only a return value of 1 counts as found.
                TaskData.DecodeDuplicate((int)fCount1, ref campType, ref stageID, ref diff);
                if (ScriptInfo.GetFightingScene(stageID, diff, 0, ref gfs) == 1)
                {
                    strExplain += UILabelEx.Format("通关副本{0} 奖励", UILabelEx.Get(Converter.RealTrim(Encoding.UTF8.GetString(gfs.cSceneName))));
                    m_lbBtDoneTip.text = "进入副本";
                }
                else
                {
                    Debug.LogError("error tduplicate id = " + (int)fCount1);
                    strExplain = "配置错了，亲！";
                }
                break;
            // An unknown type is logged and leaves just the index prefix.
            default:
                Debug.LogError("error type = " + iType);
                break;
        }
        // The finished text is wrapped in the color EE3C0C whichever branch produced it.
        m_lbExplain.text = GlobalMethod.SetStringColor(strExplain, "EE3C0C");
    }

    private void InitReward(ActivitiesData data)
    {
        // The reward record's iRewardID is the key for the reward update stored in
        // PlayerData.GlobalData.
        G_ActiveEventData cdata = data.GetReward();
        m_iAwardCount = 0;
        CMD_G_ActiveRewardUpdate ar = PlayerData.GlobalData.GetData<CMD_G_ActiveRewardUpdate>(PlayerData.DYN_VALUE.VT_REWARD, cdata.iRewardID);

        // Resources are placed before items, so they take the lower slots. An ID of zero marks an
        // empty entry. Each count array is read at the same index as its ID array. Once all six
        // slots are full, later entries are dropped: four resources and three items show all four
        // resources and only the first two items.
        for (int i = 0; i < ar.aResID.Length; i++)
        {
            if (ar.aResID[i] != 0 && m_iAwardCount < m_rewardItem.Length)
                CommonReward((int)(ENUM_ItemType.ITEM_TYPE_RES), ar.aResID[i], ar.aResNum[i]);
        }

        for (int i = 0; i < ar.aItemID.Length; i++)
        {
            if (ar.aItemID[i] != 0 && m_iAwardCount < m_rewardItem.Length)
                CommonReward((int)(ENUM_ItemType.ITEM_TYPE_MATERIAL), ar.aItemID[i], ar.aItemNum[i]);
        }

        // This method only hides slots and never shows them again, so a slot hidden here stays
        // hidden.
        for (int j = m_iAwardCount; j < m_rewardItem.Length; j++)
        {
            m_rewardItem[j].gameObject.SetActive(false);
        }
    }

    //获取本窗口的高度
    public int GetWindowHeight()
    {
        // The height is measured from the NGUI widget bounds under this transform, so it follows
        // the current layout and not a fixed constant.
        Bounds bd = NGUIMath.CalculateRelativeWidgetBounds(this.transform);
        return (int)bd.size.y;
    }

    void ClickDone()
    {
        // left is the remaining amount shown in red in the toasts for types 5–8 and 11; the other
        // types ignore it.
        int left = m_data.GetLeftTimes();
        switch (m_data.GetActivityType())
        {            
            // Types 1–4 all open the charge window. Types 12–16 do nothing when clicked.
            case 1:
                ChargeWnd.Create();
                break;
            case 2:
                ChargeWnd.Create();
                break;
            case 3:
                ChargeWnd.Create();
                break;
            case 4:
                ChargeWnd.Create();
                break;
            case 5:
                Toast.Show(UILabelEx.Format("还需要登录 {0} 天", GlobalMethod.SetStringColor(left.ToString(), "ff0000")), null, "DynamicPrefabs/UIToast/Toast");
                break;
            case 6:
                Toast.Show(UILabelEx.Format("还需要升 {0} 级", GlobalMethod.SetStringColor(left.ToString(), "ff0000")), null, "DynamicPrefabs/UIToast/Toast");
                break;
            case 7:
                Toast.Show(UILabelEx.Format("还需要升 {0} 级", GlobalMethod.SetStringColor(left.ToString(), "ff0000")), null, "DynamicPrefabs/UIToast/Toast");
                break;
            case 8:
                Toast.Show(UILabelEx.Format("还需要升 {0} 级", GlobalMethod.SetStringColor(left.ToString(), "ff0000")), null, "DynamicPrefabs/UIToast/Toast");
                break;
            case 9:
                Toast.Show(UILabelEx.Get("还没有该宠物！"), null, "DynamicPrefabs/UIToast/Toast");
                break;
            case 10:
                Toast.Show(UILabelEx.Get("还没有该军队！"), null, "DynamicPrefabs/UIToast/Toast");
                break;
            case 11:
                Toast.Show(UILabelEx.Format("还需要升 {0} 级", GlobalMethod.SetStringColor(left.ToString(), "ff0000")), null, "DynamicPrefabs/UIToast/Toast");
                break;
            case 12:
                break;
            case 13:
                break;
            case 14:
                break;
            case 15:
                break;
            case 16:
                break;
            case 17:
                // The same packed key as in InitExplain is decoded again. The dungeon guide
                // receives the stage and the difficulty, plus a flag that is true when camp is not
                // 1.
                G_ActiveEventData cdata = m_data.GetData();
                int camp = 0, stageId = 0, diff = 0;
                TaskData.DecodeDuplicate((int)cdata.fProperty1, ref camp, ref stageId, ref diff);
                GuideConfig.GuideDungeon(new GuideConfig.InfoDungeon(stageId, diff, false, camp != 1), false);
                break;
            default:
                Debug.LogError("error activity tyep = " + m_data.GetActivityType());
                break;
        }
    }

    void ClickGet()
    {
        // Only the completed state sends a claim. An already received activity, whose get button
        // is still visible, falls through to the "condition not met" toast.
        if (m_data.GetCompeleteState() == (int)(ENUM_ActiveStatus.ACTIVE_COMPLETED))
        {
            ActivitiesNetMsg.SendActiveRequest(m_data.GetID());
        }
        else
        {
            Toast.Show(UILabelEx.Get("没有达到领取条件！"), null, "DynamicPrefabs/UIToast/Toast");
        }
        
    }

    /// <summary>
    /// Only an unknown activity type changes anything here: the get caption shows an error text and
    /// the type is logged. Types 1–17 leave the label unchanged.
    /// </summary>
    private void SetUncompleteLable()
    {
        switch (m_data.GetActivityType())
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                break;
            case 11:
                break;
            case 12:
                break;
            case 13:
                break;
            case 14:
                break;
            case 15:
                break;
            case 16:
                break;
            case 17:
                break;
            default:
                m_lbBtGetTip.text = "错误类型";
                Debug.LogError("error activity tyep = " + m_data.GetActivityType());
                break;
        }
    }

    /// <summary>
    /// Uncompleted shows the done button. Completed and received both show the get button and
    /// differ only in its caption. Any other value hides both buttons and is logged. The method is
    /// public and can be called again to refresh the row.
    /// </summary>
    public void SetButtonState(int iState)
    {
        switch ((ENUM_ActiveStatus)iState)
        {
            case ENUM_ActiveStatus.ACTIVE_UNCOMPLETE:
                {
                    m_btDone.SetActive(true);
                    m_btGet.SetActive(false);
                }
                break;
            case ENUM_ActiveStatus.ACTIVE_COMPLETED:
                {
                    m_btDone.SetActive(false);
                    m_btGet.SetActive(true);
                    m_lbBtGetTip.text = "可领取";
                }
                break;
            case ENUM_ActiveStatus.ACTIVE_RECEVED:
                {
                    m_btDone.SetActive(false);
                    m_btGet.SetActive(true);
                    m_lbBtGetTip.text = "已领取";
                }
                break;
            default:
                m_btGet.SetActive(false);
                m_btDone.SetActive(false);
                Debug.LogError("error state = " + iState);
                break;
        }
    }

    /// <summary>
    /// Writes into the slot at m_iAwardCount and then advances the count. Callers must first check
    /// that the count is below m_rewardItem.Length, or the index goes out of range.
    /// </summary>
    private void CommonReward(int iType, int Id, int Count)
    {
        PropItem prop = null;
        G_NomalValue gnv = new G_NomalValue();
        prop = m_rewardItem[m_iAwardCount];
        gnv.iType = iType;
        gnv.iID = Id;
        gnv.iCount = Count;
        prop.SetInfoNew(gnv, 0, 0, "*",  true);
        m_iAwardCount++;
    }
}
