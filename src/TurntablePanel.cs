/*
 * A window for the prize wheel. It lets the player pick one of three tiers and shows that tier's
 * rewards, remaining draws and cost. A draw starts from a swipe, a mouse-wheel scroll or ClickRun.
 * ClickRun checks the requirements, sets m_bStartRun and sends a draw request. The static
 * TurntalbeRun then spins the wheel on the open window, or TurntableFail clears the flag. When the
 * wheel stops, TurntableEndFun returns status to town and shows the rewards.
 */
using UnityEngine;
using System.Collections;

public class TurntablePanel : MasterWnd {
    public GameObject[] m_propList;
    public GameObject m_btNomal;
    public GameObject m_btSilver;
    public GameObject m_btGold;

    public UILabel m_lbTime;//剩余次数的时间
    public UILabel m_lbCost;//抽奖需要金币数
    public UISprite m_spSelectName;//选择类型的名称
    public UILabel m_lbBroadcase;//广播文字

    public TweenPosition m_hand;//手的指示

    public GameObject m_panelTip;//tips弹出框
    public GameObject m_openTip;//尚未开放

    public TurntableMain m_turntable;
    /// <summary>
    /// One spawned reward object per prize position. SetReward ignores any index past this length.
    /// </summary>
    GameObject[] m_slots = new GameObject[TurntableMain.m_iItemCount];
    GameObject m_objDrag;//转盘下的广播区域
    MarkControl m_markControl;


    /// <summary>
    /// Static, so the last chosen tier outlives this window. InitPanel prefers it over
    /// FindActiveTurnTable.
    /// </summary>
    static TurntableData m_oldTurntable = null;
    TurntableData m_selectTurntable = null;//当前选择的转盘

    /// <summary>
    /// The start speed passed to TurntableMain.StartRun. It comes from the swipe score, or for the
    /// scroll wheel from a random integer from 180 up to but not including 540.
    /// </summary>
    float m_fSpeed = 0;//指定速度,总速度

    //触摸下的响应
    float m_fStartTime;
    Vector3 m_pressPosition;

    int m_iHandMoveTime = 0;
    
	// Use this for initialization
	void Start () {
        GlobalMethod.RegistObjectMessage(m_btNomal, gameObject, "ClickNomal", UIButtonMessage.Trigger.OnClick, true);
        GlobalMethod.RegistObjectMessage(m_btSilver, gameObject, "ClickSilver", UIButtonMessage.Trigger.OnClick, true);
        GlobalMethod.RegistObjectMessage(m_btGold, gameObject, "ClickGold", UIButtonMessage.Trigger.OnClick, true);

        m_markControl = m_btNomal.transform.parent.GetComponent<MarkControl>();

        // The hand hint tween runs through OnFinished, which resets it after the first finish and
        // destroys it after the second.
        m_hand.onFinished = OnFinished;

        // m_bPressDrag is static, so it is cleared here to drop a press left from an earlier
        // window.
        m_bPressDrag = false;
	}

    void OnFinished(UITweener tween)
    {
        m_iHandMoveTime++;
        if (m_iHandMoveTime >= 2)
        {
            Destroy(tween.gameObject);
        }
        else
        {
            tween.Reset();
        }
    }
	// Update is called once per frame
	void Update () {
        // Input is ignored while the wheel turns, a draw request is pending, or the drag area is
        // held.
        if (m_turntable.IsRuning() || m_bStartRun || m_bPressDrag)//运行中
        {
            return;
        }

        //增加触摸的效果,右上角是正方向
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Ended)
            {
                // Gives pixels per second between touch start and end. For example, a 300-pixel
                // move in 0.5 s gives 600 on that axis.
                Vector3 deltaPosition = ((Vector3)touch.position - m_pressPosition) / (Time.time - m_fStartTime);
                float fSpeed = TranslateP2S(deltaPosition);
                // Only scores above 180 start a draw, so short or slow swipes do nothing.
                if (fSpeed > 180)
                {
                    m_fSpeed = fSpeed;
                    ClickRun();
                }
            }
            else if(touch.phase == TouchPhase.Began)
            {
                m_fStartTime = Time.time;
                m_pressPosition = touch.position;
            }
        }

        //运行测试PC端
        float fAxis = Input.GetAxis("Mouse ScrollWheel");//后退和前进
        // Any nonzero scroll value starts a draw.
        if (fAxis > 0 || fAxis < 0)
        {
            m_fSpeed = Random.Range(180, 540);
            ClickRun();
        }
    }

    public static void Create()
    {
        Create("Activities/TurntablePanel");
    }

    protected override IEnumerator InitDisplay()
    {
        // Waits one frame before building the panel.
        yield return 0;
        InitPanel();
    }

    void InitPanel()
    {
        TurntableData activeTurnTable = m_oldTurntable;

        if(activeTurnTable == null)
        {
           activeTurnTable = TurntableData.FindActiveTurnTable();
        }
        // If there is neither a remembered tier nor an active one, the window closes and shows a
        // toast instead.
        if(activeTurnTable == null)
        {
            OnClose();
            Toast.Show(UILabelEx.Get("没有转盘活动！"), null, "DynamicPrefabs/UIToast/Toast");
            return;
        }
        m_selectTurntable = activeTurnTable;
        //更新面板
        UpdateDisplay(null);
    }
    // 转速是像素移动，需要转换成角度（一个圆=540像素），转换取绝对值  0~540
    float TranslateP2S(Vector3 delta)  
    {
        // Sums the absolute x and y instead of taking the vector length, then caps at 540. For
        // example, (300, -400) sums to 700 and is capped to 540.
        float distance = Mathf.Abs(delta.x) + Mathf.Abs(delta.y);
        if (distance > 540)
            distance = 540;
        return distance;
    }
    /// <summary>
    /// 选择后的开始运行的转动
    /// </summary>
    public void StartRun()
    {
        UpdateDisplay(null);//更新展示的奖励
        // The wheel stops on the index from GetRewardIndex and then calls TurntableEndFun.
        m_turntable.StartRun(m_selectTurntable.GetRewardIndex(), m_fSpeed, TurntableEndFun);
    }

    void TurntableEndFun()
    {
        // Clearing m_bStartRun here is what re-enables input after a finished spin.
        m_bStartRun = false;
        MasterData.Status = MasterData.MasterStatus.STAT_TOWN;
        Toast.ClearQueue();
        CMD_G_MasterData master = TownMain.GetMasterInfo();
        CMD_G_MasterData masterNew = master;
        int iItemID = 0;
        int iCount = 0;
        // A money reward is written into masterNew. An item reward comes back through iItemID and
        // iCount and gets its own toast below.
        MakeVirsualData(ref masterNew, ref iItemID, ref iCount);
        Toast.Rewarded(ref master, ref masterNew);
        
        if (iItemID != 0 && iCount > 0)
        {
            Toast.Rewarded(iItemID, iCount);
        }
        if (ChatInput.wholeChat.Count > 0)
        {
            // Pushes the newest whole-chat entry to the town chat.
            TownChat.UpdateTownChat(((WholeChat)ChatInput.wholeChat[ChatInput.wholeChat.Count - 1]).chatTxt);
        }

        m_lbBroadcase.text = TurntableData.GetBroadcast();
    }

    public override void UpdateDisplay(object obj)
    {
        UpdateGoButton();
        G_NomalValue[] nvs = m_selectTurntable.GetRewards();
        for (int i = 0; i < nvs.Length; i++)
        {
            SetReward(i, nvs[i]);
        }

        int iTimes = m_selectTurntable.GetBaseTime();
        int iVIPTimes = m_selectTurntable.GetVIPTime();
        int iCount = m_selectTurntable.GetData().iCount;

        // Example with 3 base draws and 2 VIP draws. At 1 used, the label shows 4 left today. At 4
        // used, it shows 1 VIP draw left. With 0 VIP draws and the base used up, it shows the VIP
        // grade that grants extra draws, or 0 if no grade has the privilege.
        if (iCount >= iTimes)
        {
            if (iVIPTimes == 0)//VIP没有或者未开启
            {
                //查找VIP等级
                G_VipPrivilege VipPrivilege = new G_VipPrivilege();
                int iVIPGrade = VIPData.GetVipGradeByPrivilegeType(E_VIP_Define.VIP_PRIVILEGE_TURNTABLE, ref VipPrivilege);

                if (iVIPGrade != -1)//找到VIP等级
                {
                    G_VipType VipType = new G_VipType();
                    if (ScriptInfo.GetVipTypeInfo(iVIPGrade, ref VipType) == 0)
                    {
                        Debug.LogError("error vip grade = " + iVIPGrade);
                    }
                    else
                    {
                        m_lbTime.text = UILabelEx.Format("{0}可获得额外次数：",UILabelEx.Get(Converter.RealTrim(VipType.cName))) + (int)VipPrivilege.fPriProperty;
                    }
                }
                else
                {
                    m_lbTime.text = UILabelEx.Get("今日剩余次数：") + 0;//免费趴次数和VIP剩余次数
                }
            }
            else
            {
                m_lbTime.text = UILabelEx.Get("VIP剩余次数：") + (iVIPTimes + iTimes - iCount);//免费趴次数和VIP剩余次数
            }
        }
        else
        {
            m_lbTime.text = UILabelEx.Get("今日剩余次数：") + (iTimes + iVIPTimes - iCount);//免费趴次数和VIP剩余次数
        }
        //金币币值
        int iGoldCost = m_selectTurntable.GetGoldCost();
        // Costs are negative numbers and are negated for display. A gold cost of -100 shows 100. A
        // gold cost of zero or more shows the GetDiamondCost item instead.
        if (iGoldCost < 0)
        {
            m_lbCost.text = UILabelEx.Format("抽奖需要：{0}金币", -m_selectTurntable.GetGoldCost());
        }
        else
        {
            m_lbCost.text = UILabelEx.Format("抽奖需要：幸运石x{0}", -m_selectTurntable.GetDiamondCost());
        }
        //炫耀的广播
        m_lbBroadcase.text = TurntableData.GetBroadcast();

        if (m_objDrag == null)
        {
            m_objDrag = m_lbBroadcase.transform.parent.gameObject;
        }
        // The broadcast label's parent is the drag area. A collider is added once, or on later
        // refreshes resized to the current widget bounds so the hit area follows the text.
        BoxCollider box = m_objDrag.GetComponent<BoxCollider>();
        if (box == null)
        {
            box = NGUITools.AddWidgetCollider(m_objDrag);
        }
        else
        {
            Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(m_objDrag.transform);
            box.size = bound.size;
        }

        // The not-yet-open tip shows whenever the selected tier is inactive.
        m_openTip.SetActive(!m_selectTurntable.GetActiveStatus());
    }
    /// <summary>
    /// 更新选择了某种类型的转盘的按钮
    /// </summary>
    void UpdateGoButton()
    {
        // Looked up here as well, in case this runs before Start has set it.
        if(m_markControl == null)
        {
            m_markControl = m_btNomal.transform.parent.GetComponent<MarkControl>();
        }
        // Marks the selected tier's button and sets the matching title sprite. Any other type is
        // only logged.
        switch ((TurntableData.E_TurntableID)m_selectTurntable.GetTurntableType())
        {
            case TurntableData.E_TurntableID.eNomal:
                m_markControl.SelectedOne(m_btNomal.name);
                m_spSelectName.spriteName = "txt_youxiu";
                break;
            case TurntableData.E_TurntableID.eSilver:
                m_markControl.SelectedOne(m_btSilver.name);
                m_spSelectName.spriteName = "txt_zuoyue";
                break;
            case TurntableData.E_TurntableID.eGold:
                m_markControl.SelectedOne(m_btGold.name);
                m_spSelectName.spriteName = "txt_shishi";
                break;
            default:
                Debug.LogError("error id");
                break;
        }
    }
    void MakeVirsualData(ref CMD_G_MasterData mi,ref int iItemID,ref int iCount)
    {
        G_NomalValue nv = m_selectTurntable.GetReward();
        // Only money and item rewards are handled. Other types leave mi and both out values
        // unchanged.
        if (nv.iType == (int)E_RewardType.TYPE_MONEY)
        {
            TownMain.SetDataByType(nv.iID, nv.iCount, ref mi);
        }
        else if (nv.iType == (int)E_RewardType.TYPE_ITEM)
        {
            iItemID = nv.iID;
            iCount = nv.iCount;
        }
    }

    void SetReward(int iIndex,G_NomalValue reward)
    {
        if (iIndex >= m_slots.Length)
        {
            return;
        }
        // The old reward object is removed before a new one is created for the same position.
        Destroy(m_slots[iIndex]);
        if (reward.iType == (int)E_RewardType.TYPE_MONEY)
        {//资源，金币，钻石什么的
            ResSlot.Create(m_propList[iIndex], reward.iID, reward.iCount, (slot) =>
            {
                // The callback records the new slot, so only slots whose callback has run can be
                // destroyed on the next refresh.
                m_slots[iIndex] = slot.gameObject;
            });
        }
        else if (reward.iType == (int)E_RewardType.TYPE_ITEM)
        {//道具，碎片什么的
            ItemSlot.Create(m_propList[iIndex], 0, reward.iID, reward.iCount, (slot) =>
            {
                m_slots[iIndex] = slot.gameObject;
            });
        }
    }

    /// <summary>
    /// 选择某种类型的抽奖
    /// </summary>
    /// <param name="eType"></param>
    public void SelectTurntable(TurntableData.E_TurntableID eType)
    {        
        TurntableData data = TurntableData.FindTurnTableByType((int)eType);
        
        // A tier with no stored data gets a new TurntableData, so it can still be shown and
        // remembered.
        if (data == null)
        {    
            TurntableData newData = new TurntableData(eType);
            m_oldTurntable = newData;
            m_selectTurntable = newData;
        }
        else
        {
            m_oldTurntable = data;
            m_selectTurntable = data;
        }
        
        UpdateDisplay(null);
    }

	void ClickNomal()
	{
        // During a spin or a pending draw a tier click only restores the marker on the current tier.
        if (m_turntable.IsRuning() || m_bStartRun)
        {
            UpdateGoButton();
            return;
        }
		SelectTurntable(TurntableData.E_TurntableID.eNomal);
	}
	void ClickSilver()
	{
        if (m_turntable.IsRuning() || m_bStartRun)
        {
            UpdateGoButton();
            return;
        }
		SelectTurntable(TurntableData.E_TurntableID.eSilver);
	}
	void ClickGold()
	{
        if (m_turntable.IsRuning() || m_bStartRun)
        {
            UpdateGoButton();
            return;
        }
		SelectTurntable(TurntableData.E_TurntableID.eGold);
    }

    public void ClickRun()
    {
        CMD_G_MasterData MasterInfo = TownMain.GetMasterInfo();

        // The checks run in order, and the first failure shows a toast and stops the draw.
        if (!m_selectTurntable.GetActiveStatus())
        {
            Toast.Show(UILabelEx.Get("敬请期待~~"), null, "DynamicPrefabs/UIToast/Toast");
            return;
        }

        G_TurntableBase turntableBase = m_selectTurntable.GetBase();
        Debug.LogError(turntableBase.iGrade + ":" + turntableBase.iTurntableID);
        if (turntableBase.iGrade > MasterInfo.iGrade)
        {
            Toast.Show(UILabelEx.Format("需要领主等级 {0}级开启！", "[ff0000]" + turntableBase.iGrade), null, "DynamicPrefabs/UIToast/Toast");
            return;
        }
        if (m_selectTurntable.GetLeftTime() <= 0)
        {
            Toast.Show(UILabelEx.Get("您的次数已用完！"), null, "DynamicPrefabs/UIToast/Toast");
            return;
        }
        // Costs are negative, so a sum below zero means too little. For example, a cost of -100
        // with 80 gold gives -20, and the draw is refused.
        if (m_selectTurntable.GetGoldCost() + MasterInfo.iGold < 0)
        {
            Toast.Show(UILabelEx.Get("您的金币不足！"), null, "DynamicPrefabs/UIToast/Toast");
            return;
        }
        if (m_selectTurntable.GetDiamondCost() + MasterItem.GetItemCount(m_selectTurntable.GetBase().iDiamod) < 0)
        {
            Toast.Show(("请到商城购买幸运袋子获得幸运石"), null, "DynamicPrefabs/UIToast/Toast");
            return;
        }
        // Set before sending, so Update and the tier buttons ignore input until TurntalbeRun or
        // TurntableFail answers.
        m_bStartRun = true;
        MasterData.Status = MasterData.MasterStatus.STAT_TURNTABLE;
        ActivitiesNetMsg.SendTurntableDraw(m_selectTurntable.GetTurntableType());
    }

    public static void TurntalbeRun()
    {
        // Does nothing unless the current window is a TurntablePanel.
        if (Wnd is TurntablePanel)
        {
            (Wnd as TurntablePanel).StartRun();
        }
    }

    /// <summary>
    /// Called when the draw is refused, so the panel takes input again.
    /// </summary>
    public static void TurntableFail()
    {
        // Status returns to town even when another window is open.
        MasterData.Status = MasterData.MasterStatus.STAT_TOWN;
        if (Wnd is TurntablePanel)
        {
            (Wnd as TurntablePanel).m_bStartRun = false;
        }
    }

    bool m_bStartRun = false;
    /// <summary>
    /// Set by TurntableDrag from the broadcast area's press state.
    /// </summary>
    public static bool m_bPressDrag = false;//没有松开前不响应点击

    public override void OnButtonExit(GameObject go)
    {
        // Exit is ignored during a spin or pending draw only when CityMain reports a login.
        if (m_turntable.IsRuning() || m_bStartRun)
        {
            if (CityMain.HasLogined()) return;
        }
        base.OnButtonExit(go);
        MasterData.Status = MasterData.MasterStatus.STAT_TOWN;
        Toast.Dequeue();
    }
}
