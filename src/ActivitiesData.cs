/*
 * Keeps the client-side state of server-driven activities and gift presents in static registries,
 * with each instance pairing one server update (progress, status, timing) with its script entry
 * from the reward table. AddData builds an instance from an update and registers it by active ID,
 * and UpdateState refreshes an instance's server data and restarts its elapsed-time clock. Query
 * helpers scan the registry by type and pick a current activity by completion state, which
 * GetCompeleteState may override from other game systems. Presents, their slot descriptions and a
 * page-number-to-slot map are stored separately, and Clear empties every registry together.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivitiesData
{
    /// <summary>
    /// Single-member enum giving the ACTIVE_DAYACTIVITY_ID109 type value its own name inside this
    /// class.
    /// </summary>
    public enum E_Activty_Type { eLoginGift1 = (int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID109 }

    /// <summary>
    /// Maps an activity type, cast to int, to a string value stored as object; many types share the
    /// same value, and a type with no entry has no value here.
    /// </summary>
    public static XMap<int, object> ACTIVITY_ICON_NAME = new XMap<int, object>()
    {
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_FIRST_CHARGE, "sys_31" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_VIP_MEMEBR_CARD, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_MONTH_CARD, "sys_32" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_UPGRADE_CLAN_LEVEL, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_UPGRADE_TANK_LEVEL, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_UPGRADE_PLANE_LEVEL, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_UPGRADE_SHIP_LEVEL, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_LAMBORGHINI_SUPER_CHANNEL, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_TRAIN_SOLDIER, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_TRAIN_JINJI, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_TRAIN_WEISHENG, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_TRAIN_ZHONGJI, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_TRAIN_HOUQIN, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_TRAIN_CAQU, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_PRODUCE_RESOURCE, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_PRODUCE_MATERIIAL, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_MAKE_EQUIPMENT, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_MAKE_EQUIPMENTSHILL, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_MAKE_FUSION_PART, "sys_21" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_CONTRIBUTE_MONEY, "sys_27" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_RED_ALERT, "sys_24" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_TURN_TABLE, "sys_29" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_BIND_MAIL, "sys_25" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_ONLINE_REWARD, "sys_26" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_INFINITYWAR, "sys_17" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID27, "sys_33" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID28, "sys_33" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID30 , "sys_33" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID31 , "sys_33" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID32 , "sys_33" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID33 , "sys_33" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID34 , "sys_34" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID35 , "sys_33" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID38 , "sys_36" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID40 , "sys_35" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID42 , "sys_37" },
        {(int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID109 , "sys_43" },
    };

    /// <summary>
    /// 只有一个活动
    /// </summary>
    static List<int> ONE_TYPE_ONE_ACTIVITY = new List<int>()
    {
        (int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID31,
        (int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID32,
        (int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID33,
        (int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID35,
    };

    /// <summary>
    /// The reward table must already hold an entry for data.iActiveID, or the activity gets an empty reward entry.
    /// ChangeActivitesReward has to run before activities are added.
    /// </summary>
    public ActivitiesData(CMD_G_ActiveEventDataUpdate data)
    {
        UpdateState(data);

        // The reward table is indexed here by the server's active ID, while GetReward indexes the
        // same table by the script entry's iAEID.
        m_scrData = m_activeRewardEx[data.iActiveID];
    }

    public int GetActivityType()
    {
        // The type comes from the script entry, not the server update, so every type-based lookup
        // below depends on the reward table entry.
        return m_scrData.iType;
    }

    public int GetDiamondCost()
    {
        // fProperty2 is truncated toward zero, e.g. 49.9 gives 49.
        return (int)m_scrData.fProperty2;
    }

    public CMD_G_ActiveEventDataUpdate GetNetData()
    {
        return m_data;
    }


    public int GetCompeleteState()
    {
        // Starts from the server's status; the branches below replace it for certain types using
        // live client state, forcing 1 or 2. For ID27 only a status of 1 is changed, and only to 2
        // once VIPData.IsVIPFull() is true.
        int iStatus = m_data.iActiveStatus;
        if (m_scrData.iType == (int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID27 && iStatus == 1 && VIPData.IsVIPFull())
        {
            iStatus = 2;
        }
        else if (m_scrData.iType == (int)ENUM_ACTIVE_TYPE.ACTIVE_TURN_TABLE)
        {
            TurntableData turnTableData = TurntableData.FindTurnTableByType((int)ENUM_CAN_TAKEN_TYPE.CAN_TAKEN_TYPE_DAILY);
            // A missing daily turntable is treated the same as one with no time left.
            if (turnTableData == null || turnTableData.GetLeftTime() <= 0)
            {
                iStatus = 2;
            }
            else
            {
                iStatus = 1;
            }
        }
        else if (m_scrData.iType == (int)ENUM_ACTIVE_TYPE.ACTIVE_INFINITYWAR)
        {
            iStatus = MainUI.Singleton.CalcDailyStatus() == true ? 1 : 2;
        }
        else if (m_scrData.iType == (int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID38 || m_scrData.iType == (int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID39) // 新杀戮活动或PVP活动开启了的话，就弹有奖活动
        {
            // ID38 and ID39 both follow the clan PvP state: 2 while it is Close, 1 otherwise.
            iStatus = (ServerClanPvPData.myData.GetState() == ServerClanPvPState.Close ? 2 : 1);
        }
        else if (m_scrData.iType == (int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID40)
        {
            if (DragonBallData.myData.CanFindBall())
            {
                iStatus = 1;
            }
            else
            {
                iStatus = 2;
            }
        }

        return iStatus;
    }

    public G_ActiveEventData GetData()
    {
        return m_scrData;
    }

    public int GetID()
    {
        return m_data.iActiveID;
    }

    /// <summary>
    /// Looks up the reward by the script data's iAEID; an absent key gives an empty entry.
    /// </summary>
    public G_ActiveEventData GetReward()
    {
        return rewardsEx[m_scrData.iAEID];
    }

    static public ActivitiesData Remove(int iID)
    {
        ActivitiesData data = null;

        // Returns the removed instance, or null when the ID was not registered.
        if(m_activitiesData.TryGetValue(iID,out data))
        {
            m_activitiesData.Remove(iID);
        }

        return data;
    }

    static public bool RemoveByType(int iType)
    {
        bool bExistType = false;
        // Keys are collected in a first pass and removed in a second so the registry is not
        // changed while its Values are enumerated; the result is true only if at least one entry
        // was removed.
        List<int> keysDelete = new List<int>();
        foreach (ActivitiesData data in m_activitiesData.Values)
        {
            if (data.GetActivityType() == iType)
            {
                keysDelete.Add(data.GetID());
            }
        }

        foreach (int key in keysDelete)
        {
            m_activitiesData.Remove(key);
            bExistType = true;
        }
        return bExistType;
    }

    static public ActivitiesData GetByID(int iID)
    {
        ActivitiesData data = null;
        m_activitiesData.TryGetValue(iID, out data);
        return data;
    }


    static public ActivitiesData AddData(CMD_G_ActiveEventDataUpdate dataParam, ref bool bRemove)
    {
        // The instance is built before any removal, so its type comes from the reward table entry
        // for the incoming ID.
        ActivitiesData data = new ActivitiesData(dataParam);

        int iType = data.GetActivityType();
        // bRemove is written only for types in ONE_TYPE_ONE_ACTIVITY; for other types the caller's
        // value is left as it was.
        if (ONE_TYPE_ONE_ACTIVITY.Contains(iType))
        {
            // remove old one first
            bRemove = RemoveByType(iType);
        }

        // Registered under the server's active ID, the same key GetByID, Remove and TryGetData
        // use.
        m_activitiesData.Add(dataParam.iActiveID, data);
        return data;
    }

    public void UpdateState(CMD_G_ActiveEventDataUpdate dataParam)
    {
        m_data = dataParam;

        // Whole seconds since startup at the moment of this update; GetCompeletLeftTime subtracts
        // it from the current time to count elapsed seconds.
        m_iSaveTime = (int)Time.realtimeSinceStartup;

        m_openStatus.SetStatus((ActivityStatusControl.E_Status)dataParam.iTimeStatus, dataParam.iTime);

    }

    public int GetCompeletLeftTime()
    {
        // fProperty1 minus progress minus seconds since the last UpdateState, e.g. 600 - 100 - 50
        // = 450 when 50 seconds have passed; nothing clamps the result at zero.
        return (int)m_scrData.fProperty1 - m_data.iActiveQuanity - ((int)Time.realtimeSinceStartup - m_iSaveTime);
    }


    public ActivityStatusControl.E_Status GetOpenStatus()
    {
        return m_openStatus.GetStatus();
    }

    public long GetStatusTime()
    {
        return m_openStatus.GetLeftTime();
    }

    public int GetLeftTimes()
    {
        int iTime = 0;
        if (m_scrData.iType == (int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID32)
        {
            // ID32 counts against the town master's worker maximum, e.g. a maximum of 5 and
            // progress 2 give 3.
            iTime = TownMain.GetMasterInfo().iMaxWorker - m_data.iActiveQuanity;
        }
        else if (m_scrData.iType == (int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID31)
        {
            // ID31 uses a fixed cap of 4.
            iTime = 4 - m_data.iActiveQuanity;
        }
        else
        {
            // Other types use fProperty1 as the cap; the float difference is truncated, e.g. 5.0 -
            // 2 gives 3.
            iTime = (int)(m_scrData.fProperty1 - m_data.iActiveQuanity);
        }

        return iTime;
    }

    public int GetProgress()
    {
        return m_data.iActiveQuanity;
    }

    public static void Clear()
    {
        // The reward table is emptied along with the activities, so reward entries have to be
        // supplied again before new activities are added.
        m_activitiesData.Clear();
        m_activitiesTimeEx.Clear();
        m_presentData.Clear();
        m_presentDesc.Clear();
        m_presentPageSlot.Clear();
        m_activeRewardEx.Clear();
    }

    public static void GetDataByType(int iType, List<object> dataList)
    {
        // Appends matches to the caller's list without clearing it, in the registry's enumeration
        // order.
        foreach(ActivitiesData data in m_activitiesData.Values)
        {
            if (data.m_scrData.iType == iType)
            {
                dataList.Add(data);
            }
        }
    }

    public static bool HasTypeActivity(int iType)
    {
        bool bHas = false;
        foreach (ActivitiesData data in m_activitiesData.Values)
        {
            if (data.m_scrData.iType == iType)
            {
                bHas = true;
                break;
            }
        }

        return bHas;
    }

    public static bool HasActivity()
    {
        if(m_activitiesData.Count <= 0)
        {
            return false;
        }

        return true;
    }

    static public bool TryGetData(int activeID, out ActivitiesData data)
    {
        return m_activitiesData.TryGetValue(activeID, out data);
    }

    public G_ActiveEventData GetTypeInfo()
    {
        // Returns the script entry of the first registered activity with this type, which can be
        // this instance; the empty entry comes back only if no activity of the type is registered.
        G_ActiveEventData tagData = new G_ActiveEventData();

        List<object> dataList = new List<object>();
        GetDataByType(m_scrData.iType, dataList);

        if (dataList.Count > 0)
        {
            tagData = ((ActivitiesData)dataList[0]).GetData();
        }

        return tagData;
    }

    void OnRewardCreated(List<Transform> trList, MSlot slot)
    {
        // The slot is named after its position at creation time, e.g. the third slot to arrive is
        // named "2".
        slot.name = trList.Count.ToString();
        slot.gameObject.AddComponent<UIDragPanelContents>();

        trList.Add(slot.cachedTransform);
    }
    //1 创建奖励 
    public List<Transform> SetReward(GameObject parent)
    {
        G_ActiveEventData eventData = GetReward();

        List<Transform> trList = new List<Transform>();

        // Resource and item arrays are read in parallel: aResNum[i] and aItemNum[i] are the counts
        // for the IDs at the same index, and an ID of 0 marks an unused entry.
        CMD_G_ActiveRewardUpdate reward = PlayerData.GlobalData.GetData<CMD_G_ActiveRewardUpdate>(PlayerData.DYN_VALUE.VT_REWARD, eventData.iRewardID);

        for (int i = 0; i < reward.aResID.Length; ++i)
        {
            if (reward.aResID[i] == 0)
            {
                continue;
            }
            // The resource ID is passed as both type and ID, so any nonzero resource takes the
            // ResSlot branch of CommonCreate; items pass 0 and take the ItemSlot branch.
            CommonCreate(parent, trList, reward.aResID[i], reward.aResID[i], reward.aResNum[i]);
        }

        for (int i = 0; i < reward.aItemID.Length; ++i)
        {
            if (reward.aItemID[i] == 0)
            {
                continue;
            }

            CommonCreate(parent, trList, 0, reward.aItemID[i], reward.aItemNum[i]);
        }

        return trList;
    }


    //2 修改奖励 
    public void SetReward(int iTotalSlot, PropItem[] propItems, ItemSlot[] itemSlots)
    {      
        G_ActiveEventData eventData = GetReward();


        // iGoods counts shown entries across both resources and items, so iTotalSlot caps the
        // total, while iRealIndex is the next index in whichever array is being filled. Example:
        // iTotalSlot 3 with two resources and four items fills two prop items and one item slot.
        int iGoods = 0;
        int iRealIndex = 0;

        CMD_G_ActiveRewardUpdate reward = PlayerData.GlobalData.GetData<CMD_G_ActiveRewardUpdate>(PlayerData.DYN_VALUE.VT_REWARD, eventData.iRewardID);

        for (int i = 0; i < reward.aResID.Length; ++i)
        {
            if (reward.aResID[i] == 0)
            {
                continue;
            }
            // Overflow uses continue, not break, so the remaining entries pass through without
            // effect. Prop items up to the filled count must be non-null, since CommonRewardShow
            // calls them directly.
            if (iRealIndex >= propItems.Length)
            {
                continue;
            }
            if (iGoods >= iTotalSlot)
            {
                continue;
            }

            CommonRewardShow((int)ENUM_APRIZE_TYPE.APRIZE_TYPE_RES, reward.aResID[i], reward.aResNum[i], iRealIndex, propItems, itemSlots);

            iRealIndex++;
            iGoods++;
        }

        // Prop items beyond those filled are destroyed and their array entries set to null, so
        // afterwards the caller's array holds only the shown rewards.
        for (int i = iRealIndex; i < propItems.Length; ++i)
        {
            if (propItems[i] != null)
            {
                GameObject.Destroy(propItems[i].gameObject);
                propItems[i] = null;
            }

        }

        // Item slots are filled from index 0, while iGoods keeps counting on from the resources.
        iRealIndex = 0;

        for (int i = 0; i < reward.aItemID.Length; ++i)
        {
            if (reward.aItemID[i] == 0)
            {
                continue;
            }

            if (iRealIndex >= itemSlots.Length)
            {
                continue;
            }

            if (iGoods >= iTotalSlot)
            {
                continue;
            }

            CommonRewardShow((int)ENUM_APRIZE_TYPE.APRIZE_TYPE_ITEM, reward.aItemID[i], reward.aItemNum[i], iRealIndex, propItems, itemSlots);
          
            iRealIndex++;
            iGoods++;
        }

        for (int i = iRealIndex; i < itemSlots.Length; ++i)
        {
            if (itemSlots[i] != null)
            {
                GameObject.Destroy(itemSlots[i].gameObject);
                itemSlots[i] = null;
            }
        }
    }

    public static ActivitiesData FindCurOnlineGift()
    {
        // Scans red-alert activities in registry order and returns the first completed one, or the
        // first uncompleted one that either has no prerequisite (fProperty2 is 0) or whose
        // prerequisite, the activity with ID fProperty2, is in the received state; null if none
        // qualifies.
        ActivitiesData targetActivity = null;


        List<object> dataList = new List<object>();
        GetDataByType((int)ENUM_ACTIVE_TYPE.ACTIVE_RED_ALERT, dataList);

        G_ActiveEventData tempEvent = new G_ActiveEventData();


        foreach (ActivitiesData data in dataList)
        {
            ENUM_ActiveStatus eState = (ENUM_ActiveStatus)data.GetCompeleteState();

            if(eState == ENUM_ActiveStatus.ACTIVE_COMPLETED)
            {
                targetActivity = data;
                break;
            }
            else if(eState == ENUM_ActiveStatus.ACTIVE_UNCOMPLETE)
            {
                tempEvent = data.GetData();

                if ((int)tempEvent.fProperty2 == 0)
                {
                    targetActivity = data;
                    break;
                }
                else
                {
                    ActivitiesData preData = null;
                    if (!TryGetData((int)tempEvent.fProperty2, out preData))
                    {
                        // A prerequisite ID with no registered activity is logged and that
                        // candidate is passed over.
                        Debug.LogError("error activity id = " + tempEvent.fProperty2);
                    }
                    else
                    {
                        if(preData.GetCompeleteState() == (int)ENUM_ActiveStatus.ACTIVE_RECEVED)
                        {
                            targetActivity = data;
                            break;
                        }
                    }
                }
            }

        }
        return targetActivity;

    }

    static public ActivitiesData GetCurDataByType(int iType)
    {
        List<object> dataList = new List<object>();

        GetDataByType(iType, dataList);

        // Priority is the first completed activity, then the first uncompleted one, then the last
        // in the list; e.g. states received, uncompleted, uncompleted return the second. The
        // result is null only when no activity has the type.
        ActivitiesData resuldData = null;
        ActivitiesData progressData = null;
        if (dataList.Count != 0)
        {

            for (int i = 0; i < dataList.Count; i++)
            {
                ActivitiesData tempData = (ActivitiesData)dataList[i];
                int iState = tempData.GetCompeleteState();

                if (iState == (int)ENUM_ActiveStatus.ACTIVE_COMPLETED)
                {
                    resuldData = tempData;
                    break;
                }
                else if (progressData == null && iState == (int)ENUM_ActiveStatus.ACTIVE_UNCOMPLETE)
                {
                    progressData = tempData;
                    continue;
                }
            }

            if (resuldData == null)
            {
                if (progressData == null)
                {
                    resuldData = (ActivitiesData)dataList[dataList.Count - 1];
                }
                else
                {
                    resuldData = progressData;
                }
            }
        }


        return resuldData;
    }

    static public ActivitiesData GetFirstDataByType(int iType)
    {
        ActivitiesData resuldData = null;

        // Registry enumeration order decides which match counts as first.
        foreach(ActivitiesData data in m_activitiesData.Values)
        {
            if (data.GetActivityType() == iType)
            {
                resuldData = data;
                break;
            }
        }

        return resuldData;
    }

    static public ActivitiesData GetCurChargeData(List<object> dataList)
    {
        ActivitiesData resuldData = null;


        // Returns the first entry not yet received, or the last entry when all have been received;
        // null for an empty list. Every element is cast, so each must be an ActivitiesData.
        if (dataList.Count != 0)
        {
            for (int i = 0; i < dataList.Count; i++)
            {
             
                ActivitiesData tempData = (ActivitiesData)dataList[i];
                int iState = tempData.GetCompeleteState();

                if (iState != (int)ENUM_ActiveStatus.ACTIVE_RECEVED)
                {
                    resuldData = tempData;
                    break;
                }
            }

            if (resuldData == null)
            {
                resuldData = (ActivitiesData)dataList[dataList.Count - 1];
            }
        }

        return resuldData;
    }


    void CommonCreate(GameObject parent, List<Transform> trList, int iType, int Id, int Count)
    {
        // iType only chooses the slot kind; its value is otherwise unused.
        if (iType != 0)
        {
            // The slot is added to trList in the creation callback, so the list may fill after
            // SetReward returns.
            ResSlot.Create(parent, Id, Count, new MSlot.DelegateCreated((slot) =>
            {
                OnRewardCreated(trList, slot);
            }));
        }
        else
        {
            ItemSlot.Create(parent, 0, Id, Count, new MSlot.DelegateCreated((slot) =>
            {
                OnRewardCreated(trList, slot);
            }));
        }
    }

    void CommonRewardShow(int iType, int Id, int Count, int iIndex, PropItem[] propItems, ItemSlot[] itemSlots)
    {
        // 显示道具
        int iColSize = 60;
        // Resource icons are set at a fixed 60 by 60 size; items are added to the item slot at the
        // same index as a new item record carrying ID and count.
        if (iType == (int)ENUM_APRIZE_TYPE.APRIZE_TYPE_RES)
        {

            G_NomalValue nv = new G_NomalValue();
            nv.iType = (int)ENUM_APRIZE_TYPE.APRIZE_TYPE_RES;
            nv.iID = Id;
            nv.iCount = Count;
            propItems[iIndex].SetInfoNew(nv, iColSize, iColSize, string.Empty, true);
        }
        else if (iType == (int)ENUM_APRIZE_TYPE.APRIZE_TYPE_ITEM)
        {
            CMD_G_ItemData itemData = new CMD_G_ItemData();
            itemData.iID = Id;
            itemData.iCount = Count;

            itemSlots[iIndex].AddObj(itemData, null);
        }
    }

    static public void AddPresentData(CMD_G_Present[] presets)
    {
        foreach(CMD_G_Present info in presets)
        {
            AddPresentData(info);
        }
    }

    static public void AddPresentData(CMD_G_Present present)
    {
        // Remove then Add replaces any present already stored at the same index.
        m_presentData.Remove(present.iIndex);
        m_presentData.Add(present.iIndex, present);
    }

    static public void AddPresentDesc(CMD_G_PresentDesc[] desc)
    {
        foreach(CMD_G_PresentDesc info in desc)
        {
            AddPresentDesc(info);
        }
    }

    /// <summary>
    /// 增加和传入礼物一样的索引位置
    /// </summary>
    static public void AddPresentDesc(CMD_G_PresentDesc desc)
    {
        // Remove then Add keeps only the latest description per slot ID.
        m_presentDesc.Remove(desc.iSLotID);
        m_presentDesc.Add(desc.iSLotID, desc);
        // Only a slot ID not yet in the page map gets a page, numbered Count + 1 so pages start at
        // 1; e.g. descriptions for slots 7, 3, 7 give pages {1: 7, 2: 3}.
        if (!m_presentPageSlot.ContainsValue(desc.iSLotID))
        {
            m_presentPageSlot.Add(m_presentPageSlot.Count + 1, desc.iSLotID);
        }
    }

    public static void DeleteOne(int iIndex)
    {
        if (m_presentData != null)
        {
            CMD_G_Present present = new CMD_G_Present();
            object obj = new object();
            if (m_presentData.TryGetValue(iIndex, out obj))
            {
                present = (CMD_G_Present)obj;
                // The present is not removed: its dwUID is set to 0 and it is stored back at the
                // same index, so hasPresent stops counting it while GetPresentsData still returns
                // it.
                present.dwUID = 0;
                ActivitiesData.AddPresentData(present);
            }
            else
            {
                Debug.LogError("error iIndex id = " + iIndex);
            }

        }
    }

    static public XMap<int,object> GetPresentsData()
    {
        return m_presentData;
    }

    static public CMD_G_Present GetPresentData(int iIndex)
    {
        object present = new object();
        if (!m_presentData.TryGetValue(iIndex, out present))
        {
            Debug.LogError("error index = "+iIndex);
        }
        // A missing index is logged, and the cast then fails on the null that TryGetValue leaves.
        return (CMD_G_Present)present;
    }

    static public string GetPresentDesc(int iSlot)
    {
        CMD_G_PresentDesc desc = new CMD_G_PresentDesc();
        object obj = new object();
        if (!m_presentDesc.TryGetValue(iSlot, out obj))
        {
            Debug.LogError("error islot id = "+iSlot);
            return string.Empty;
        }

        desc = (CMD_G_PresentDesc)obj;
        // The description bytes are decoded and cut at the first NUL, CR or LF.
        return Converter.RealTrim(desc.cDesc);
    }

    static public List<object> GetPresentsData(int iSlotID)
    {
        List<object> presentList = new List<object>();
        foreach (CMD_G_Present present in m_presentData.Values)
        {
            // Filters by slot only, so presents whose dwUID was cleared by DeleteOne are included.
            if (present.iSLotID == iSlotID)
            {
                presentList.Add(present);
            }
        }
        return presentList;
    }


    static public XMap<int,object> GetPresentsPageSlot()
    {
        return m_presentPageSlot;
    }

    public static bool hasPresent()
    {
        bool bHas = false;
        if (m_presentData != null)
        {
            foreach (CMD_G_Present present in m_presentData.Values)
            {
                // Only presents with a nonzero dwUID count.
                if (present.dwUID != 0)
                {
                    bHas = true;
                    break;
                }
            }
        } 

        return bHas;
    }

    static public void ChangeActivitesTime(ActiveDsc ad)
    {
        // Remove then Add keeps one time description per activity type, the latest one.
        m_activitiesTimeEx.Remove(ad.iType);
        m_activitiesTimeEx.Add(ad.iType, ad);
    }

    static public XMap<int, ActiveDsc> timeDesc
    {
        get { return m_activitiesTimeEx; }
    }

    static public void ChangeActivitesReward(G_ActiveEventData reward)
    {      
        // Keyed by iAEID; a later entry with the same ID replaces the earlier one.
        m_activeRewardEx.Remove(reward.iAEID);
        m_activeRewardEx.Add(reward.iAEID, reward);
    }
    static public XMap<int, G_ActiveEventData> rewardsEx
    {
        get { return m_activeRewardEx; }
    }

    static XMap<int, object> m_presentData = new XMap<int,object>();//int iIndex，CMD_G_Present消息结构
    static XMap<int, object> m_presentDesc = new XMap<int, object>();//int iIndex，CMD_G_PresentDesc消息结构
    static XMap<int, object> m_presentPageSlot = new XMap<int, object>();// 把页码与slotID 统一起来 唯一性

    /// <summary>
    /// Registered activities keyed by server active ID.
    /// </summary>
    static XMap<int, ActivitiesData> m_activitiesData = new XMap<int, ActivitiesData>();
    static XMap<int, ActiveDsc> m_activitiesTimeEx = new XMap<int, ActiveDsc>();
    /// <summary>
    /// Script entries read both by the constructor, keyed by active ID, and by GetReward, keyed by
    /// iAEID.
    /// </summary>
    static XMap<int, G_ActiveEventData> m_activeRewardEx = new XMap<int, G_ActiveEventData>();

    int m_iSaveTime;

    private G_ActiveEventData m_scrData = new G_ActiveEventData();//scr data
    CMD_G_ActiveEventDataUpdate m_data = new CMD_G_ActiveEventDataUpdate(); // 动态value数据
    ActivityStatusControl m_openStatus = new ActivityStatusControl();
}
