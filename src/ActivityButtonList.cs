/*
 * Manages the slide-out panel of activity buttons through a static instance set in Start and
 * cleared in OnDestroy. Update builds the buttons once after login and copies the online gift
 * countdown into lbOnlineTime every frame. UpdateButton refreshes existing buttons or creates
 * missing ones for each type in m_iShowButtonList. CalCanGet drops buttons that should no longer
 * be shown, and OnLoadFinish lays out the rest in a grid, sizes the background and toggles the
 * highlight. Clicks and focus loss slide the container between shown and hidden with a
 * TweenPosition.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityButtonList : MonoBehaviour
{ 
    /// <summary>
    /// Grid geometry: five buttons per row, each cell 92 units square.
    /// </summary>
    private const int                    BUTTON_COUNT_PER_LINE = 5;
    private const int                    BUTTON_SIZE = 92;

    /// <summary>
    /// Maps activity type to its ActivityButton, stored as object and cast back wherever it is
    /// read.
    /// </summary>
    public XMap<int, object> m_btList = new XMap<int, object>();
    public Transform m_objDragItem;
    /// <summary>
    /// Local y of the drag container when the panel is hidden; when shown, Move uses y = 0.
    /// </summary>
    public int m_iHideY = 310;
    public UISprite m_spBg;
    public UILabel lbOnlineTime;

    /// <summary>
    /// Only the types in this array get buttons, and the array order is the order in which they are
    /// processed.
    /// </summary>
    private int[] m_iShowButtonList = new int[] {
                                                    (int)ENUM_ActiveEvent.ENUM_ActiveEvent_OnLine, (int)ENUM_ActiveEvent.ENUM_ActiveEvent_UsesGift,
                                                    (int)ENUM_ActiveEvent.ENUM_ActiveEvent_BindPhone, (int)ENUM_ActiveEvent.ENUM_ActiveEvent_VIP,
                                                    (int)ENUM_ActiveEvent.ENUM_ActiveEvent_AniversaryLottery,
                                                    (int)ENUM_ActiveEvent.ENUM_ActiveEvent_Daily,
                                                    (int)ENUM_ActiveEvent.ENUM_ActiveEvent_UnionAward,(int)ENUM_ActiveEvent.ENUM_ActiveEvent_ConsumeAward,
                                                    (int)ENUM_ActiveEvent.ENUM_ActiveEvent_LimitGift,
                                                    (int)ENUM_ActiveEvent.ENUM_ActiveEvent_Clan,
                                                    (int)ENUM_ActiveEvent.ENUM_ActiveEvent_BossWorld,//韦席尔
                                                    (int)ENUM_ActiveEvent.ENUM_ActiveEvent_NeigouCard,
                                                    (int)ENUM_ActiveEvent.ENUM_ActiveEvent_GIFTPACKAGE
                                                };

    private bool m_bHide = true;
    private bool m_bInit = false;
    private TweenPosition m_tp;
    private UISpriteAnimationEx m_effect;

    /// <summary>
    /// The static methods do nothing while this is null, that is, before Start and after OnDestroy.
    /// </summary>
    static private ActivityButtonList m_hInstance = null;

    void Start()
    {
        m_hInstance = this;
        //开始位置
        Vector3 pos = m_objDragItem.parent.localPosition;
        // Moves the container's parent to this object's x position and keeps its y and z.
        m_objDragItem.parent.localPosition = new Vector3(transform.localPosition.x, pos.y, pos.z);
    }

    void OnDestroy()
    {
        m_hInstance = null;
    }

    static public void UpdateDisplay()
    {
        if (m_hInstance != null)
            m_hInstance.UpdateButton();
    }

    static public void ForcusHideButtons()
    {
        if (m_hInstance != null)
            m_hInstance.HideButtons();
    }

    void Update()
    {
        // m_bInit makes sure the buttons are built only once, on the first frame after login.
        if (!m_bInit && CityMain.HasLogined())
        {
            m_bInit = true;
            InitButton();
        }

        ActivityButton indexBT = null;
        object btobj = null;
        // lbOnlineTime shows a ready text when the countdown is done, mirrors the timer text while
        // it runs, and is cleared when the online button is missing or its timer is hidden.
        m_btList.TryGetValue((int)ENUM_ActiveEvent.ENUM_ActiveEvent_OnLine, out btobj);
        indexBT = (ActivityButton)btobj;

        if (indexBT && indexBT.m_time.m_labelTime.gameObject.activeSelf == true)
        {
            if (indexBT.m_time.IsDone())
                lbOnlineTime.text = "可领取";
            else
                lbOnlineTime.text = indexBT.m_time.m_labelTime.text;
        }
        else
        {
            lbOnlineTime.text = string.Empty;
        }
    }

    private void OnSelect(bool bSelect)
    {
        if (!bSelect)
        {
            BoxCollider bc = UICamera.lastHit.collider as BoxCollider;
            if (bc)
            {
                Transform hit = bc.transform;
                if (MasterWnd.Wnd is OnlineGiftBagTip || hit == m_objDragItem || hit.parent == m_objDragItem)
                {
                    return;
                }
            }
            HideButtons();
        }
    }

    private void UpdateButton()
    {
        bool bCanGet = false;

        object btobj = null;
        ActivityButton indexBT = null;
        List<Transform> listBt = new List<Transform>();

        // The load callbacks run inside Create, so listBt is complete after the loop.
        foreach (int i in m_iShowButtonList)
        {
            // An existing button is re-initialized and checked again, and CalCanGet may destroy it
            // here. The loop runs over the array, not over m_btList, so removing entries from the
            // map does not disturb the loop.
            if (m_btList.TryGetValue(i, out btobj))
            {
                indexBT = (ActivityButton)btobj;
                indexBT.InitButton(i);
                if (CalCanGet(indexBT, listBt)) bCanGet = true;
            }
            else
            {
                // The lambda captures the loop variable i; since C# 5 every foreach iteration has
                // its own i, so each new button is stored under its own type.
                ActivityButton.Create(m_objDragItem.gameObject, i,
                    delegate(GameObject go) 
                    {
                        ActivityButton bt = go.GetComponent<ActivityButton>();
                        m_btList.Add(i, bt);
                        if (CalCanGet(bt, listBt)) bCanGet = true;
                    }
                );
            }
        }



        // bCanGet is true when at least one kept button's current activity is completed.
        OnLoadFinish(bCanGet, listBt);
    }


    private bool CalCanGet(ActivityButton indexBT, List<Transform> listBt)
    {
        bool bRet = false;
        ActivitiesData curData = indexBT.GetData();

        // A button is removed when its type has no current activity, when it is the limit gift and
        // already received, or when it is the boss world type and the dragon ball wish is
        // finished.
        if (curData == null ||
            (curData.GetCompeleteState() == (int)ENUM_ActiveStatus.ACTIVE_RECEVED && curData.GetActivityType() == (int)ENUM_ActiveEvent.ENUM_ActiveEvent_LimitGift) ||
            (curData.GetActivityType() == (int)ENUM_ActiveEvent.ENUM_ActiveEvent_BossWorld && DragonBallData.myData.WisingFinish()))
        {
            GameObject.Destroy(indexBT.gameObject);
            m_btList.Remove(indexBT.GetActType());
        }
        else
        {
            listBt.Add(indexBT.transform);
            if (curData.GetCompeleteState() == (int)ENUM_ActiveStatus.ACTIVE_COMPLETED)
            {
                bRet = true;
            }
        }
        return bRet;
    }

    private void OnLoadFinish(bool bCanGet, List<Transform> listBt)
    {
        SetEffect(bCanGet);

        //排序显示
        SortChildren.Sort(listBt, BUTTON_SIZE, BUTTON_SIZE, BUTTON_COUNT_PER_LINE, BUTTON_COUNT_PER_LINE, SortChildren.Side.Right, false);

        //设置背景大小
        Vector3 scale = m_spBg.transform.localScale;
        // Example with 7 buttons: iShowCount = 5, iLeftCount = 2, iLineCount = 1 + 1 = 2, so the
        // scale is 92·5+10 = 470 by 92·2+10 = 194. With no buttons the background is 10 by 10.
        int iShowCount = listBt.Count > BUTTON_COUNT_PER_LINE ? BUTTON_COUNT_PER_LINE : listBt.Count;
        int iLeftCount = listBt.Count % BUTTON_COUNT_PER_LINE;
        int iLineCount = listBt.Count / BUTTON_COUNT_PER_LINE;
        if (iLeftCount != 0) iLineCount++;

        scale.x = BUTTON_SIZE * iShowCount + 10;
        scale.y = BUTTON_SIZE * iLineCount + 10;

        m_spBg.transform.localScale = scale;
    }

    private void InitButton()
    {
        UpdateButton();
        Move();
    }

    /// <summary>
    /// Each call adds a fresh TweenPosition that runs from the current position over 0.3 s, and
    /// MoveEnd destroys the component when it finishes.
    /// </summary>
    private void Move()
    {
        Vector3 newpos = m_objDragItem.localPosition;
        if (m_bHide)
            newpos.y = m_iHideY;
        else
            newpos.y = 0;

        m_tp = m_objDragItem.gameObject.AddComponent<TweenPosition>();
        m_tp.from = m_objDragItem.localPosition;
        m_tp.to = newpos;
        m_tp.onFinished = MoveEnd;
        m_tp.duration = 0.3f;
    }

    void OnClick()
    {
        m_bHide = !m_bHide;

        Move();
    }

    void MoveEnd(UITweener tween)
    {
        GameObject.Destroy(tween);
    }

    /// <summary>
    /// Always slides to the hidden position, even if the panel is already hidden.
    /// </summary>
    public void HideButtons()
    {
        m_bHide = true;
        Move();
    }

    /// <summary>
    /// 当可以领取时对于第一个按钮特效处理
    /// </summary>
    /// <param name="bActivc"></param>
    private void SetEffect(bool bActivc)
    {
        if (bActivc)
            GlobalMethod.CreateEffectAnimation(this.gameObject, "DynamicPrefabs/UIEffects/ui_5026", "5026_", false);
        else
            GlobalMethod.DeleteEffectAnimation(this.gameObject);
    }

    /// <summary>
    /// Returns null before Start and after OnDestroy; ActivityButton.OnSelect reads its fields
    /// without checking for null.
    /// </summary>
    public static ActivityButtonList GetInstance
    {
        get { return m_hInstance; }
    }
}
