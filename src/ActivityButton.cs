/*
 * Represents one activity type as a button in the activity list. Create passes the type as an int
 * to AssetBundleLoader.AddChild, and Ready names the GameObject for sorting and calls InitButton.
 * UpdateDisPlay picks the current ActivitiesData for the type and, from its completion state,
 * toggles the tip label, the countdown and the highlight effect, then sets the icon. OnClick opens
 * the panel for the type, and OnSelect asks ActivityButtonList to hide when focus moves outside
 * the list. ActivityButtonList calls InitButton again to refresh a button and reads GetData to
 * decide whether to keep it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActivityButton : MonoBehaviour
{
    public CityTime     m_time;
    public UISprite     m_spIcon;
    public UILabel      m_lbTip;

    /// <summary>
    /// Null means the type has no current activity; OnClick and UpdateDisPlay both check for this.
    /// </summary>
    private ActivitiesData              m_curData = null;
    private int                         m_iActivityType = 0;
    private UISpriteAnimationEx         m_effect;
    private List<object>               m_dataList = new List<object>();

    static public void Create(GameObject parent, int iActivityType, AssetBundleLoader.DelegateAdded onFinish)
    {
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/Activities/ActivityButton", iActivityType, onFinish);
    }

    void Start()
    {
    }

    private void Ready(object param)
    {
        // The sort name is the first activity's iSortID of this button's type, padded to six
        // digits so names compare correctly as strings.
        int iType = (int)param;
        G_ActiveEventData cdata = new G_ActiveEventData();
        List<object> gaeList = new List<object>();
        ActivitiesData.GetDataByType(iType, gaeList);
        // When the type has no record, cdata stays the freshly constructed value and its iSortID
        // is used for the name.
        if (gaeList.Count > 0) cdata = ((ActivitiesData)gaeList[0]).GetData();

        name = cdata.iSortID.ToString().PadLeft(6,'0');

        InitButton(iType);
    }

    void Update()
    {
    }

    public int GetActType()
    {
        return m_iActivityType;
    }

    public void InitButton(int iActivityType)
    {
        m_iActivityType = iActivityType;

        //获得本类型下所有活动数据(多次登录)
        ActivitiesData.GetDataByType(iActivityType, m_dataList);

        UpdateDisPlay();
    }

    public void UpdateDisPlay()
    {
        //先查询当前活动数据
        if (m_iActivityType == (int)ENUM_ActiveEvent.ENUM_ActiveEvent_OnLine)
        {
            m_curData = ActivitiesData.FindCurOnlineGift();
        }
        else if (m_iActivityType == (int)ENUM_ActiveEvent.ENUM_ActiveEvent_AniversaryLottery)
        {            
            m_curData = ActivitiesData.GetFirstDataByType((int)ENUM_ActiveEvent.ENUM_ActiveEvent_AniversaryLottery);
        }
        else if (m_iActivityType == (int)ENUM_ActiveEvent.ENUM_ActiveEvent_Clan)
        {
            m_curData = ActivitiesData.GetCurDataByType((int)ENUM_ActiveEvent.ENUM_ActiveEvent_Clan);
            if (m_curData == null) m_curData = ActivitiesData.GetCurDataByType((int)ENUM_ActiveEvent.ENUM_ActiveEvent_ClanBoss);
        }
        else
        {
            m_curData = ActivitiesData.GetCurDataByType(m_iActivityType);
        }

        //单次活动的显示

        if (m_curData == null)
        {
            SetTip(true, UILabelEx.Get("已结束"));
            SetTime(false);
            SetEffect(false);
            return;
        }

        // Completed shows the effect. Uncompleted shows the countdown, but only for the online
        // gift type. Received calls SetTip with false, so its text is never applied. Any other
        // state leaves the three parts as they were.
        ENUM_ActiveStatus eState = (ENUM_ActiveStatus)m_curData.GetCompeleteState();
        if (eState == ENUM_ActiveStatus.ACTIVE_COMPLETED)
        {
            SetTip(false, string.Empty);
            SetTime(false);
            SetEffect(true);
        }
        else if (eState == ENUM_ActiveStatus.ACTIVE_UNCOMPLETE)
        {
            SetTip(false, string.Empty);
            if (m_iActivityType == (int)ENUM_ActiveEvent.ENUM_ActiveEvent_OnLine)
            {
                 SetTime(true);
            }
            else
            {
                SetTime(false);
            }
            SetEffect(false);

        }
        else if (eState == ENUM_ActiveStatus.ACTIVE_RECEVED)
        {
            SetTip(false, UILabelEx.Get("已领取"));
            SetTime(false);
            SetEffect(false);
        }

        // ACTIVITY_ICON_NAME is indexed by the activity type and cast to string, so every type
        // shown here needs an entry there.
        m_spIcon.spriteName = (string)ActivitiesData.ACTIVITY_ICON_NAME[m_iActivityType];
        m_spIcon.MakePixelPerfect();

    }

    void OnClick()
    {
        if (m_curData == null)
        {
            Toast.Show(UILabelEx.Get("活动暂未开启或已结束！"), null, "DynamicPrefabs/UIToast/Toast");
            return;
        }


        switch (m_iActivityType)
        {           
            case (int)ENUM_ActiveEvent.ENUM_ActiveEvent_UsesGift://原版礼品码
                CDKeyPanel.Create();
                break;

            case (int)ENUM_ActiveEvent.ENUM_ActiveEvent_ChargeGif://官方充值送钻
            case (int)ENUM_ActiveEvent.ENUM_ActiveEvent_LimitGift:
                BuyGiftBagPanel.Create(m_iActivityType);
                break;

            case (int)ENUM_ActiveEvent.ENUM_ActiveEvent_BindPhone://绑定手机
                PhoneVerficationPanel.Create();
                break;

            case (int)ENUM_ActiveEvent.ENUM_ActiveEvent_OnLine: //在线礼包
                ClickOnlineGift();
                break;

            case (int)ENUM_ActiveEvent.ENUM_ActiveEvent_VIP://VIP礼包
                ClickVIP();
                break;

            case (int)ENUM_ActiveEvent.ENUM_ActiveEvent_AniversaryLottery://幸运抽奖
                LotteryActivitiesPanel.Create();
                break;

            case (int)ENUM_ActiveEvent.ENUM_ActiveEvent_Daily://连续登录送礼
                
                // The daily login type opens one of two windows, chosen by whether the sign-in
                // data's bReward is zero.
                CMD_G_DailyLogin login = PlayerData.MyData.GetData<CMD_G_DailyLogin>((int)PlayerDataType.SignIn);
                if (login.bReward == 0)
                {
                    MasterWnd.CreateNew("WndDaily", null, null);
                }
                else
                {
                    MasterWnd.CreateNew("WndActive", null, null);
                }
                break;

            case (int)ENUM_ActiveEvent.ENUM_ActiveEvent_UnionAward://累计充值
                AccumulateChargePanel.Create(m_iActivityType);
                break;

            case (int)ENUM_ActiveEvent.ENUM_ActiveEvent_ConsumeAward://累计消耗
                AccumulateChargePanel.Create(m_iActivityType);
                break;

            case (int)ENUM_ActiveEvent.ENUM_ActiveEvent_Clan://部落对战
                {
                    WndServerClanPvPActivity.Create();
                }
                break;
            case (int)ENUM_ActiveEvent.ENUM_ActiveEvent_BossWorld:  //韦席尔活动
                MasterWnd.Create("DragonBall/WndDragonBall", null, null);
                break;
            case (int)ENUM_ActiveEvent.ENUM_ActiveEvent_NeigouCard://月卡
                MasterWnd.Create("MonthCard/MonthCardWnd", null, null);
                break;
            case (int)ENUM_ActiveEvent.ENUM_ActiveEvent_GIFTPACKAGE:
                WndLoginGiftPackage.Create();
                break;
            default:
                Debug.LogError("error type ! = " + m_iActivityType);
                break;
        }

    }

    /// <summary>
    /// The checks run in order: a non-VIP gets a toast, a VIP at the top level gets a different
    /// toast, and only everyone else gets the upgrade panel.
    /// </summary>
    private void ClickVIP()
    {
        if (!VIPData.IsVIP())
        {
            Toast.Show(UILabelEx.Get("VIP才能参加此活动！"), null, "DynamicPrefabs/UIToast/Toast");
        }
        else if (VIPData.IsVIPFull())
        {
            Toast.Show(UILabelEx.Get("您已是最高等级VIP，无需参加此活动"), null, "DynamicPrefabs/UIToast/Toast");
        }
        else
        {
            VIPUpgradePanel.Create();
        }
    }

    private void ClickLimitGift()
    {
    }


    /// <summary>
    /// An uncompleted online gift opens the tip window, a completed one sends the claim request
    /// directly, and a received one shows a toast.
    /// </summary>
    private void ClickOnlineGift()
    {
        if (m_curData == null)
        {
            Toast.Show(UILabelEx.Get("没有在线礼包了！"), null, "DynamicPrefabs/UIToast/Toast");
            return;
        }

        ENUM_ActiveStatus eState = (ENUM_ActiveStatus)m_curData.GetCompeleteState();
        if (eState == (ENUM_ActiveStatus.ACTIVE_UNCOMPLETE))
        {
            OnlineGiftBagTip.Show(m_curData);
        }
        else if (eState == ENUM_ActiveStatus.ACTIVE_COMPLETED)
        {
            ActivitiesNetMsg.SendActiveRequest(m_curData.GetID());
        }
        else if (eState == ENUM_ActiveStatus.ACTIVE_RECEVED)
        {
            Toast.Show(UILabelEx.Get("亲，您已领取过了，别太贪心哦"), null, "DynamicPrefabs/UIToast/Toast");
        }
    }


    public ActivitiesData GetData()
    {
        return m_curData;
    }


    private void SetEffect(bool bActive)
    {
        if (bActive)
            GlobalMethod.CreateEffectAnimation(this.gameObject, "DynamicPrefabs/UIEffects/ui_5026", "5026_", false);
        else
            GlobalMethod.DeleteEffectAnimation(this.gameObject);
    }

    /// <summary>
    /// The active flag is written only when it changes. When shown, the countdown is restarted from
    /// the record's remaining completion time.
    /// </summary>
    private void SetTime(bool bActive)
    {
        GameObject curGo = m_time.gameObject;
        if (curGo.activeSelf != bActive) curGo.SetActive(bActive);

        if (bActive && m_curData != null)
        {
            m_time.SetTime(m_curData.GetCompeletLeftTime(), false, null);
        }
    }

    /// <summary>
    /// The text is written only when the label is shown; a hidden tip keeps its old text.
    /// </summary>
    private void SetTip(bool bActive, string strTip = "")
    {
        GameObject curGo = m_lbTip.gameObject;
        if (curGo.activeSelf != bActive) curGo.SetActive(bActive);

        if (bActive) m_lbTip.text = strTip;
    }

    /// <summary>
    /// When the button loses selection, the list stays open if the last hit was the online gift tip
    /// window, the drag container, a direct child of it, or the list itself. Any other hit, or no
    /// box collider at all, hides the list.
    /// </summary>
    void OnSelect(bool bSelect)
    {
        if (!bSelect)
        {
            BoxCollider bc = UICamera.lastHit.collider as BoxCollider;
            if (bc)
            {
                Transform hit = bc.transform;
                if (MasterWnd.Wnd is OnlineGiftBagTip ||
                    hit == ActivityButtonList.GetInstance.m_objDragItem ||
                    hit.parent == ActivityButtonList.GetInstance.m_objDragItem ||
                    hit == ActivityButtonList.GetInstance.transform)
                {
                    return;
                }
            }
            ActivityButtonList.ForcusHideButtons();
        }
    }

}
