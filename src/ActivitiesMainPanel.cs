/*
 * Main activities window: lists one ActivityItem per available activity type and shows the
 * selected type's content. InitActiveType builds the list and restores the type remembered in the
 * static m_iOldActivityType, falling back to the first type that exists. SetSelectedItem
 * dispatches by type: the discount type shows a goods list, several types open their own windows
 * and reset the remembered type to 0, and every other type shows its description and award list.
 * UpdateDisplay reacts to activity update messages, closing the window for ID 0 and otherwise
 * reselecting the updated activity's type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivitiesMainPanel : MasterWnd
{
    #region MyRegion

    private const string WIN_PATH = "Activities/ActivitiesMainPanel";

    public GameObject m_obActivitiesList;
    public UILabel m_lbExplain;
    public UILabel m_lbTime;
    public GameObject m_obAwardList;
    public BoxCollider m_boxCollider;

    public GameObject m_nomal;
    public GameObject m_goldDiscount;
    public GameObject m_goldsList;
    public UILabel m_lbDiscountTime;
    public GameObject m_btEntryShop;

    #endregion

    #region Member

    private int m_iActivityType;

    #endregion

    void Start()
    {
        GlobalMethod.RegistObjectMessage(m_btEntryShop, gameObject, "ClickEntryShop");
    }

    public static void Create()
    {
        Create(WIN_PATH, null, (GameObject go) =>
        {
            ActivitiesMainPanel wnd = go.GetComponent<ActivitiesMainPanel>();
            wnd.InitActiveType();
        });
    }

    /// <summary>
    /// Static so that the last selected type survives closing and reopening the window; 0 means
    /// nothing is remembered.
    /// </summary>
    private static int m_iOldActivityType = 0;

    private void InitActiveType()
    {
        // All types from 1 to eCushionPrize are checked except ePlusCredits; the first type that
        // exists becomes the default selection when none is remembered or the remembered one has
        // no activities left.
        for (int i = 1; i <= (int)ActivitiesType.eCushionPrize; i++)
        {
            if (i == (int)ActivitiesType.ePlusCredits)
            {
                continue;
            }
            if (ActivitiesData.HasTypeActivity(i))
            {
                // Items load asynchronously, and each one's click is routed to ClickActivity once
                // it has loaded.
                ActivityItem.Create(i, m_obActivitiesList, go =>
                {
                    GlobalMethod.RegistObjectMessage(go, gameObject, "ClickActivity");
                });
                if (m_iOldActivityType == 0 || !ActivitiesData.HasTypeActivity(m_iOldActivityType))
                {
                    m_iOldActivityType = i;
                }
            }
        }
        SetSelectedItem(m_iOldActivityType);
        MarkControl control = m_obActivitiesList.GetComponent<MarkControl>();
        // The selection mark is set using the type number as a string.
        control.SelectedOne(m_iOldActivityType.ToString());
    }

    private void SetSelectedItem(int iActivityType)
    {
        // m_iActivityType lets ClickActivity ignore clicks on the type already shown, while
        // m_iOldActivityType is the static value InitActiveType restores.
        m_iActivityType = iActivityType;
        m_iOldActivityType = iActivityType;
        if (m_iActivityType == (int)ActivitiesType.eHappyShopping)
        {
            SetDiscountPanel();
        }
        else if (m_iActivityType == (int)ActivitiesType.ePhoneVerification)
        {
            PhoneVerficationPanel.Create();
            m_iOldActivityType = 0; //弹出窗口，每次都重新打开
        }
        else if (m_iActivityType == (int)ActivitiesType.eFirstCharge)
        {
            FirstChargePanel.Create();
            m_iOldActivityType = 0; //弹出窗口，每次都重新打开
        }else if (m_iActivityType == (int)ActivitiesType.eBuyGiftBag)
        {
            // The gift bag window opens only when a current activity of this type exists;
            // otherwise a toast is shown instead.
            ActivitiesData data = ActivitiesData.GetCurDataByType(m_iActivityType);
            if (data == null)
            {
                Toast.Show(UILabelEx.Get("此活动已结束！"), null, "DynamicPrefabs/UIToast/Toast");
            }
            else 
            {
                BuyGiftBagPanel.Create(m_iActivityType);
            }
            m_iOldActivityType = 0; //弹出窗口，每次都重新打开
        }
        else if(m_iActivityType == (int)ActivitiesType.eLotteryActivation)
        {
            LotteryActivitiesPanel.Create();
            m_iOldActivityType = 0; //弹出窗口，每次都重新打开
        }
        else
        {
            SetNomalePanel();
        }
    }

    private void UpdateGoodsDiscount(int iType)
    {
        List<object> aData = new List<object>();
        ActivitiesData.GetDataByType(iType, aData);
        G_ActiveEventData data;
        G_ItemBase item = new G_ItemBase();

        GlobalMethod.DestroyChildren(m_goldsList.transform);
        foreach(ActivitiesData activeData in aData)
        {
            data = activeData.GetData();
            
            // A good item gets a row with its table price and the activity's price (fProperty2).
            if (!ScriptInfo.GetItemBase((int)data.fProperty1, ref item))
            {
                // An ID missing from the item table is reported in a toast and skipped, so the
                // remaining rows still build.
                Toast.Show("错误的物品ID = " + (int)data.fProperty1, null, "DynamicPrefabs/UIToast/Toast");
                continue;
            }
            DiscountItem.Create(m_goldsList, item.iID, item.iPrice, (int)data.fProperty2);
        }

        // The grid is refreshed once, after all rows have been added.
        m_goldsList.GetComponent<MyGrid>().SetUpdate();

        G_ActiveEventData rewards = new G_ActiveEventData();
        if (aData.Count > 0)
        {
            rewards = (aData[0] as ActivitiesData).GetData();
        }
        // A zero iType, as held by the default value when the list is empty, stops here before the
        // time text is set.
        if (rewards.iType == 0)
        {
            Toast.Show("错误的活动类型ID =" + iType, null, "DynamicPrefabs/UIToast/Toast");
            return;
        }
        m_lbDiscountTime.text = Converter.RealTrim(System.Text.Encoding.UTF8.GetString(rewards.cDescript2));
    }

    #region Override

    public override void UpdateDisplay(object obj)
    {
        if (obj is CMD_G_ActiveEventDataUpdate)
        {
            CMD_G_ActiveEventDataUpdate param = (CMD_G_ActiveEventDataUpdate)obj;
            // An activity ID of 0 closes the window; any other ID is looked up in rewardsEx and
            // its type is selected again, redrawing that content.
            if (param.iActiveID == 0)
            {
                OnClose();
            }
            else
            {
                G_ActiveEventData data = ActivitiesData.rewardsEx[param.iActiveID];
                SetSelectedItem(data.iType);
            }
        }
    }

    #endregion

    //列表排列
    static private int CompareByID(System.Object obj1, System.Object obj2)
    {
        // Ascending by ID through subtraction; e.g. IDs 5 and 3 give 2, so 5 sorts after 3.
        return (obj1 as ActivitiesData).GetID() - (obj2 as ActivitiesData).GetID();
    }

    private void ClickActivity(GameObject param)
    {
        ActivityItem item = param.GetComponent<ActivityItem>();
        if (item.GetActivityType() == m_iActivityType)
        {
            return;
        }
        SetSelectedItem(item.GetActivityType());
    }
    private void ClickEntryShop()
    {
        Create("WndMall");
    }

    private void SetNomalePanel()
    {
        m_nomal.SetActive(true);
        m_goldDiscount.SetActive(false);
        G_ActiveEventData data = new G_ActiveEventData();
        List<object> aData = new List<object>();
        ActivitiesData.GetDataByType(m_iActivityType, aData);
        if (aData.Count > 0)
        {
            data = (aData[0] as ActivitiesData).GetData();    
        }
        m_lbExplain.text = Converter.RealTrim(System.Text.Encoding.UTF8.GetString(data.cDescript1));
        m_lbTime.text = Converter.RealTrim(System.Text.Encoding.UTF8.GetString(data.cDescript2));
        GlobalMethod.DestroyChildren(m_obAwardList.transform);
        aData.Sort(CompareByID);

        // iY is captured by the load callbacks, so each award item is placed below the previous
        // one in load order, stepping down by its height plus 10; e.g. heights of 80 put items at
        // 0 and -90.
        int iY = 0;
        int iItemNum = 0;
        foreach (ActivitiesData item in aData)
        {
            ++iItemNum;
            ActivityAwardItem.CreateItem(iItemNum, item, m_obAwardList, go =>
            {
                ActivityAwardItem component = go.GetComponent<ActivityAwardItem>();
                go.transform.localPosition = new Vector3(0, iY, 0);
                iY -= component.GetWindowHeight() + 10;
            });
        }
        //更新背景
        Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(m_boxCollider.transform);
        // The collider is sized to the bounds of the widgets under it and ends up centered on the
        // bounds center.
        m_boxCollider.size = bound.size;
        m_boxCollider.center = new Vector3(0f, -bound.size.y / 2f, 0f);
        m_boxCollider.center = bound.center;
    }

    private void SetDiscountPanel()
    {
        m_nomal.SetActive(false);
        m_goldDiscount.SetActive(true);
        UpdateGoodsDiscount(m_iActivityType);
    }
}
