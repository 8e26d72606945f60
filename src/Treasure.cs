/*
 * Places up to four clickable chests on the town map, each tied to an event. A click becomes an
 * award request, and the server's reply becomes a reward display. All instances share static
 * state: m_treasurePositionList pairs each fixed slot in m_slotPositions with the chest and event
 * ID in it, and m_treasureData holds the event indices to show. UpdateTreasure feeds those indices
 * to CreateTreasure, which picks a slot with GetPositionID, loads the prefab and calls Init.
 * GetTreasureAward, EventTimeOut and CrearObject later find a slot, remove its chest and reset the
 * slot to free.
 */
using UnityEngine;
using System.Collections.Generic;

public class Treasure : MonoBehaviour
{
    //1地图位置
    private static TreasurePosition[] m_treasurePositionList = new TreasurePosition[m_iTreasureTotal];
    /// <summary>
    /// Local positions under City/CityEvent, one per slot, so slot i always appears at entry i. The
    /// initializer must keep exactly m_iTreasureTotal entries.
    /// </summary>
    private static Vector3[] m_slotPositions = new Vector3[m_iTreasureTotal] {       
           new Vector3(149.2266f, -234.9567f),
        new Vector3(-295.2265f,-267.0342f),
        new Vector3(513.0342f,-151.767f),
        new Vector3(101.1004f,350.4415f)
        
     };

    private const int m_iTreasureTotal = 4; 
    //事件ID
    private int m_iEventID;

    //事件索引
    private int m_iIndex;
    public UISprite m_sprite;
    void Start()
    {

    }

    void Update()
    {
       
    }

   
    /// <summary>
    /// Runs when the chest is clicked. If the event has no dialog text, it requests the award at
    /// once with choice 0. Otherwise it shows a two-option prompt whose buttons send
    /// MysteriousSelect1 or MysteriousSelect2 back to this object, which request the award with
    /// choice 0 or 1.
    /// </summary>
    void OnClick()
    {       
        //发送宝箱事件
        G_Event treasureEvent = new G_Event();                
        //读取事件表格
        ScriptInfo.GetEvent(m_iEventID,ref treasureEvent);
        // The event table stores text in fixed-size byte fields, so the trailing zero padding is
        // trimmed before the text is compared or shown.
        string strDialog=System.Text.Encoding.UTF8.GetString(treasureEvent.cDialog).TrimEnd('\0');
        string strChoice1=System.Text.Encoding.UTF8.GetString(treasureEvent.cChoice1).TrimEnd('\0');
        string strChoice2=System.Text.Encoding.UTF8.GetString(treasureEvent.cChoice2).TrimEnd('\0');

        if ( strDialog==string.Empty||strDialog==null)
        {
            EventNetMsg.SendApplyEventAward(m_iIndex,0,EventNetMsg.EVENT_TYPE_TREASURE);

        }
        else
        {

            SelectBox.CreateEventQ("隐士", strDialog, strChoice1, strChoice2, gameObject, "MysteriousSelect1", gameObject, "MysteriousSelect2");
        }
        GuidePrompt.RefreshPrompt("宝箱事件", this);
    }

    /// <summary>
    /// Builds a chest only when heading into the Town level or viewing one's own town. It also does
    /// nothing when the event already has a chest on the map or every slot is taken.
    /// </summary>
    public static void CreateTreasure(int iEventID,int iIndex)
    {
        if (Loading.NextLevelName != "Town" && BuildingManager.GetTownType() != BuildingManager.TownType.Own)
        {
            return;
        }
        
        //1确定位置
        int iPosID= GetPositionID(iEventID);
        if(iPosID==-1)
        {
            return;
        }
        // The load calls back before it returns, so the slot is claimed before any later call
        // looks for one.
        AssetBundleLoader.AddChild(GameObject.Find("City/CityEvent"), "DynamicPrefabs/Worker/Treasure", null, (GameObject go) =>
        {
            //2生成对象
            Transform trans = go.transform;
            trans.localScale = Vector3.one;
            // The slot index picks the fixed map position; for example, slot 2 puts the chest at
            // (513.0342, -151.767).
            trans.localPosition = m_slotPositions[iPosID];
            go.name = "Treasure";
            Treasure t = go.GetComponent<Treasure>();
            // Storing both the chest and its event ID marks the slot taken, so GetPositionID skips
            // it and GetAwardTreasureID and EventTimeOut can find it by event.
            m_treasurePositionList[iPosID].treasure = t;
            m_treasurePositionList[iPosID].iEventID = iEventID;
            
            t.Init(iEventID, iIndex, iPosID);

            
       
        });
    }

    //设置宝箱的状态
    public static void GetTreasureAward(int iEventID, int choice)
    {
        ////收到宝箱消息
        int id = GetAwardTreasureID(iEventID);
        // Handles the server's answer: the slot holding this event plays its reward and is then
        // freed for a new chest. An unknown event only logs an error.
        if (id!=-1)
        {
            m_treasurePositionList[id].treasure.CreateAward(iEventID, choice);
            //删除位置上的宝箱，与event的关联
            m_treasurePositionList[id].iEventID = 0;
            m_treasurePositionList[id].treasure = null;
        }
        else
        {
            Debug.LogError("err");
        }
    }

    private static int GetAwardTreasureID(int iEventID)
    {
        //通过事件ID获取触发宝箱ID
        for(int i=0;i<m_treasurePositionList.Length;i++)
        {
            //找到事件相同的位置
            if (m_treasurePositionList[i].iEventID == iEventID)
            {
                return i;
            }
        }
        return -1;
    }

    //此地址是否要找下一个空位或是有宝箱
    private static int GetPositionID(int iEventID)
    {
        // The loop overwrites this on every free slot, so the highest-indexed free slot wins; with
        // slots 1 and 3 free the result is 3.
        int iPosIndex = -1;
        int iSameEventID = -1;
        for (int i = 0; i < m_treasurePositionList.Length; i++)
        {
            //没有这个宝箱
            if(m_treasurePositionList[i].treasure==null)
            {

                iPosIndex = i;
            }
            else if(m_treasurePositionList[i].treasure.m_iEventID==iEventID)
            {
                iSameEventID = i;
            }

        }
        // A chest already showing this event blocks placement even when a slot is free, which
        // stops UpdateTreasure from creating duplicates.
        if (iSameEventID == -1)
        {
            return iPosIndex;
        }
        else
        {
            return -1;
        }
       
    }
    /// <summary>
    /// Stores the event ID and index the chest reports with later, and sets its sprite from the
    /// event's icon field with an icon_ prefix.
    /// </summary>
    private void Init(int iEventID,int iIndex,int positionID)
    {
        //得到事件类型
        m_iEventID = iEventID;
        //放入事件索引
        m_iIndex = iIndex;

        G_Event treasureEvent = new G_Event();

        //读取事件表格
        ScriptInfo.GetEvent(iEventID, ref treasureEvent);
        m_sprite.spriteName = "icon_" + System.Text.Encoding.UTF8.GetString(treasureEvent.cIcon).TrimEnd('\0');
        GuidePrompt.PromptChestEvent(this);




    }

    /// <summary>
    /// Always opens the same two-choice prompt as OnClick, without OnClick's direct-award path for
    /// empty dialog text.
    /// </summary>
    void ClickMysteriousTreasure()
    {
        //发送宝箱事件
        G_Event treasureEvent = new G_Event();
        //读取事件表格
        ScriptInfo.GetEvent(m_iEventID, ref treasureEvent);
        string strDialog = System.Text.Encoding.UTF8.GetString(treasureEvent.cDialog);
        string strChoice1 = System.Text.Encoding.UTF8.GetString(treasureEvent.cChoice1);
        string strChoice2 = System.Text.Encoding.UTF8.GetString(treasureEvent.cChoice2);
        SelectBox.CreateEventQ("隐士", strDialog, strChoice1, strChoice2, gameObject, "MysteriousSelect1", gameObject, "MysteriousSelect2");
    }
    //选择第一个答案
    void MysteriousSelect1()
    {
        //发送消息 //选择答案，0,id
        EventNetMsg.SendApplyEventAward(m_iIndex, 0, EventNetMsg.EVENT_TYPE_TREASURE);
    }

    //选择第二个答案
    void MysteriousSelect2()
    {
        //发送消息 //选择答案，0,id
        EventNetMsg.SendApplyEventAward(m_iIndex, 1, EventNetMsg.EVENT_TYPE_TREASURE);
    }

    /// <summary>
    /// Builds the reward display for the chosen answer. The event award row gives an ActiveReward
    /// ID. If that reward's iRewardID is nonzero, its resource and item arrays are used; otherwise
    /// the common reward group named by iCommonRewardID is used. Afterwards the chest shows the
    /// opened sprite, stops taking clicks and destroys itself three seconds later.
    /// </summary>
    private void CreateAward(int iEventID, int choice)
    {
        //生成一个宝箱物品，然后物品飘出去,自己消失。
        //根据服务器发来的事件ID和选择查找相应的任务奖励ID，如果又不为0，那么就显示RewardID对应的奖励，需要获取奖励表格.
        //如果处于conmonRewardID不为0，那么就显示CommonRewardID对应的奖励，需要获取奖励表格，

        G_EventAward eventAward = new G_EventAward();
        ScriptInfo.GetEventAward(iEventID, choice, ref eventAward);

        //获取ActiveReward表格 
        CMD_G_ActiveRewardUpdate reward = PlayerData.GlobalData.GetData<CMD_G_ActiveRewardUpdate>(PlayerData.DYN_VALUE.VT_REWARD,eventAward.iActiveRewardID);
        AwardItemsInfo awardItemInfo = new AwardItemsInfo();
        //如果任务奖励ID不为0
        if (reward.iRewardID !=0)//比如100，190
        {
            int iPropNum=0;
            for (int j = 0; j < reward.aResID.Length; j++)
            {
                // Resource IDs of 0 or below are empty entries. A type listed twice keeps its last
                // amount, because each match overwrites the field.
                if (reward.aResID[j] > 0)
                {
                    if (reward.aResID[j] == (int)E_SubResType.eFood)
                    {
                        awardItemInfo.iFood = reward.aResNum[j];
                    }
                    else if (reward.aResID[j] == (int)E_SubResType.eGold)
                    {
                        awardItemInfo.iGold = reward.aResNum[j];
                    }
                    else if (reward.aResID[j] == (int)E_SubResType.eCiviConstrib)
                    {
                        awardItemInfo.iCivi = reward.aResNum[j];
                    }
                    else if (reward.aResID[j] == (int)E_SubResType.ePlayerXP)//战绩
                    {
                        awardItemInfo.iXp = reward.aResNum[j];
                    }
                    else
                    {
                        //圣物政策
                    }
                }
            }


            // Zero item IDs are skipped, and filling stops after the second real item. For aItemID
            // {0, 5, 7, 9}, 5 goes to iProp1, 7 goes to iProp2 and 9 is dropped.
            for (int j = 0; j < reward.aItemID.Length; j++)
            {
                if (reward.aItemID[j] != 0)
                {
                    if (iPropNum == 0)
                    {
                        awardItemInfo.iProp1 = reward.aItemID[j];
                        awardItemInfo.iPropNum1 = reward.aItemNum[j];
                    }
                    else if (iPropNum == 1)
                    {
                        awardItemInfo.iProp2 = reward.aItemID[j];
                        awardItemInfo.iPropNum2 = reward.aItemNum[j];
                        break;
                    }
                    iPropNum++;
                }
            }


        }
         //如果通用奖励ID不为0.
        else
        {
            int iPropNum = 0;
            G_CostRewardGroup costRewardGroup = FightTeamStructs.GetCostRewardGroup(eventAward.iCommonRewardID);
            for (int j = 0; j < costRewardGroup.res.Length; j++)
            {
                if (costRewardGroup.res[j].iID > 0)
                {
                    if (costRewardGroup.res[j].iID == (int)E_SubResType.eFood)
                    {
                        awardItemInfo.iFood = costRewardGroup.res[j].iNum;
                    }
                    else if (costRewardGroup.res[j].iID == (int)E_SubResType.eGold)
                    {
                        awardItemInfo.iGold = costRewardGroup.res[j].iNum;
                    }
                    else if (costRewardGroup.res[j].iID == (int)E_SubResType.eCiviConstrib)
                    {
                        awardItemInfo.iCivi = costRewardGroup.res[j].iNum;
                    }
                    else if (costRewardGroup.res[j].iID == (int)E_SubResType.ePlayerXP)//战绩
                    {
                        awardItemInfo.iXp = costRewardGroup.res[j].iNum;
                    }
                    else
                    {
                        //圣物政策物品
                    }
                }
            }


            for (int j = 0; j < costRewardGroup.item.Length; j++)
            {
                if (costRewardGroup.item[j].iID != 0)
                {
                    if (iPropNum == 0)
                    {
                        awardItemInfo.iProp1 = costRewardGroup.item[j].iID;
                        awardItemInfo.iPropNum1 = costRewardGroup.item[j].iNum;
                    }
                    else if (iPropNum == 1)
                    {
                        awardItemInfo.iProp2 = costRewardGroup.item[j].iID;
                        awardItemInfo.iPropNum2 = costRewardGroup.item[j].iNum;
                        break;
                    }
                    iPropNum++;
                }
            }


        }
         


        //生成一个物品,把自己人地图上移除，交给物品生成，并且清除这个位置的数据使得这个位置变为可用的。
         AwardItem.CreateManyAwardItems(this.transform.localPosition,awardItemInfo);
      
         m_sprite.spriteName = "baoxiang_2";
         m_sprite.MakePixelPerfect();
         // Invoke calls LateDestroy by name, so renaming that method silently stops the removal.
         Invoke("LateDestroy", 3f);
         // Disabling the collider stops further clicks from sending another award request while
         // the opened chest waits out its three seconds.
         GetComponent<Collider>().enabled = false;

    }

    private void LateDestroy()
    {
        Destroy(gameObject);
        
    }

    //事件超时 b宝箱超时。

    public static void EventTimeOut(int iEventID)
    {
        // Frees only the first slot tied to the event. The return also ends the search when that
        // slot holds no chest.
        for (int i = 0; i < m_treasurePositionList.Length; i++)
        {
            //找到事件相同的位置
            if (m_treasurePositionList[i].iEventID == iEventID)
            {
                //找到这个位置的宝箱
                if (m_treasurePositionList[i].treasure != null)
                {
                    //相应宝箱生成的位置事件超时
                    m_treasurePositionList[i].treasure.BreakeEvent();
                    m_treasurePositionList[i].iEventID = 0;
                    m_treasurePositionList[i].treasure = null;
                    //事件ID=0,宝箱数据的位置可用

                }
           
                return;
            }




        }


    }

    /// <summary>
    /// Shared removal path for timeouts and CrearObject: refreshes the guide prompt, then destroys
    /// the chest immediately without showing an award.
    /// </summary>
    private void BreakeEvent()
    {

        //删除对应地图上的物体：
        GuidePrompt.RefreshPrompt("宝箱事件", this);
        Destroy(gameObject);
    }

    /// <summary>
    /// Looks up the slot's stored event ID, so it returns null both for unknown events and for
    /// chests already removed by an award or timeout.
    /// </summary>
    public static Treasure GetEventTreasure(int iEventID)
    {
        int PosID = GetAwardTreasureID(iEventID);
        if(PosID==-1)
        {
            return null;
        }
        else
        {
            return m_treasurePositionList[PosID].treasure;
        }

    }

    /// <summary>
    /// Event indices waiting to be shown as chests. AddEventIndex keeps the list free of
    /// duplicates.
    /// </summary>
    private static List<int> m_treasureData = new List<int>();

    public static void AddEventIndex(int iEventIndex)
    {
        if(!m_treasureData.Contains(iEventIndex))
        {
            m_treasureData.Add(iEventIndex);
        }

    }

    public static void RemoveEventIndex(int iEventIndex)
    {
        if (m_treasureData.Contains(iEventIndex))
        {
            m_treasureData.Remove(iEventIndex);
        }

    }

    /// <summary>
    /// Can be called repeatedly: GetPositionID skips indices whose event already has a chest, so
    /// only missing chests are created. Each index is converted to an event ID through the treasure
    /// event table first.
    /// </summary>
    public static void UpdateTreasure()
    {
        //遍历事件管理器，找到事件类型为（宝箱事件的箱子刷新出来）
        foreach (int iEventIndex in m_treasureData)
        {
            G_NormalEventProbability NormalEventProbability = new G_NormalEventProbability();
            ScriptInfo.GetTreasueEvent(iEventIndex, ref NormalEventProbability);
            CreateTreasure(NormalEventProbability.iEventID, iEventIndex);
        }
    }

    //清楚事件
    public static void ClearTreasureData()
    {
      m_treasureData.Clear();
      CrearObject();
    }

    /// <summary>
    /// Destroys every placed chest and frees its slot. Slots without a chest are left unchanged.
    /// </summary>
    public static void CrearObject()
    {
        for (int i = 0; i < m_treasurePositionList.Length; i++)
        {
            //清除宝箱数据的位置可用

            //检测是否有宝箱，如果有销毁宝箱
            if (m_treasurePositionList[i].treasure != null)
            {
                m_treasurePositionList[i].treasure.BreakeEvent();
                m_treasurePositionList[i].treasure = null;
                m_treasurePositionList[i].iEventID = 0;
            }
        }
    }

}
