/*
 * Runs one city worker as a pair of states kept in its WorkerInfo: a main state naming the job and
 * a sub state naming the step within it. GoToBuilding, GoToDestination, RecvEvent and BackHome set
 * those states and start a move. MoveEnd runs on arrival and moves the sub state from running to
 * adjusting to working, choosing the animation as it goes. Clicks act by town type: in a visited
 * town they send a kidnap request, and in the own town they open the building, show an event
 * dialog or request an award. CompleteWork, BreakWork and CancelEventToWorker pass queued tasks
 * and saved events to and from WorkerMain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Worker : CityObject
{
    /// <summary>
    /// CompleteWork compares WorkerMain.iFreeWorkerCount against this value; with 10 or more free
    /// workers, a worker that finishes goes home instead of taking queued work.
    /// </summary>
    public const int WORKER_TASK_LEVEL_FLAG = 10;
    /// <summary>
    /// RecvEvent looks up the animation here by event id, so every event id a worker can receive
    /// needs an entry; ids 101 and 103 share one animation.
    /// </summary>
    public static XMap<int, string> m_eventAndAnimation = new XMap<int, string> { { 101, "ro_hungry"},{ 102, "ro_sleep_zhengmian"},{ 103, "ro_hungry"} };
    public GameObject m_effectAir;
    public HeadState m_headState;
    /// <summary>
    /// Static, so it holds a single clicked farmer shared by all workers; OnClick stores the object
    /// here in a visited town before it sends the kidnap request.
    /// </summary>
    public static GameObject mCurrKidnapFarmer = null;

    /// <summary>
    /// Each value goes to ChangeAnimation as the second argument, beside the m_str name of the same
    /// job; m_iLazyFBS is used for the event animation in MoveEnd.
    /// </summary>
    public int m_iLazyFBS = 10;
    public int m_iKaizaoFBS = 10;
    public int m_iDigFBS = 10;
    public int m_iCutFBS = 10;
    public int m_iBuildFBS = 10;
    /// <summary>
    /// MoveEnd and LogicCreateBuild pick the animation by job: m_strKaizao for ore, m_strDig for
    /// stone, m_strCut for wood, food and pet training, and m_strBuild for construction.
    /// </summary>
    public string m_strKaizao = string.Empty;
    public string m_strDig = string.Empty;
    public string m_strCut = string.Empty;
    public string m_strBuild = string.Empty;
    /// <summary>
    /// Every state change in this class writes to this record, and the properties at the end read
    /// from it.
    /// </summary>
    WorkerInfo m_workerInfo = new WorkerInfo();
#region Move
    /// <summary>
    /// Production jobs arrive in two steps: an arrival in eRun is at the building's map cell and
    /// starts BaseAdjustMove to m_productPosition in eAdjust; the next arrival switches to eProduct
    /// and starts the work animation. Any other sub state logs an error.
    /// </summary>
    protected override void MoveEnd()
    {
        switch (m_workerInfo.mainState)
        {
            case E_WorkerMainState.eNoJob:
				BaseAI();
                break;
            case E_WorkerMainState.eCreateBuild:
                LogicCreateBuild();
                break;
            case E_WorkerMainState.eEvent:
                {
                    // The event animation uses the event icon name that RecvEvent stored.
                    m_workerInfo.subState = E_WorkerSubState.eNon;
                    ChangeAnimation(m_workerInfo.strEventIcon, m_iLazyFBS, 0);
                }
                break;
            case E_WorkerMainState.eProductOre:
                {
                    switch (m_workerInfo.subState)
                    {
                        case E_WorkerSubState.eRun:
                            m_workerInfo.subState = E_WorkerSubState.eAdjust;
                            BaseAdjustMove(m_workerInfo.building.m_productPosition);
                            break;
                        case E_WorkerSubState.eAdjust:
                            m_workerInfo.subState = E_WorkerSubState.eProduct;
                            ChangeAnimation(m_strKaizao, m_iKaizaoFBS, 0);
                            break;
                        default:
                            Debug.LogError(m_workerInfo.subState);
                            break;
                    }
                } break;
            case E_WorkerMainState.eProductStone:
                {
                    switch (m_workerInfo.subState)
                    {
                        case E_WorkerSubState.eRun:
                            m_workerInfo.subState = E_WorkerSubState.eAdjust;
                            BaseAdjustMove(m_workerInfo.building.m_productPosition);
                            break;
                        case E_WorkerSubState.eAdjust:
                            m_workerInfo.subState = E_WorkerSubState.eProduct;
                            ChangeAnimation(m_strDig, m_iDigFBS, 0);
                            break;
                        default:
                            Debug.LogError(m_workerInfo.subState);
                            break;
                    }
                }
                break;
            // Wood, food and pet training share the cut animation.
            case E_WorkerMainState.eProductWood:
            case E_WorkerMainState.eProductFood:
            case E_WorkerMainState.eTrainPet:
                {
                    switch (m_workerInfo.subState)
                    {
                        case E_WorkerSubState.eRun:
                            m_workerInfo.subState = E_WorkerSubState.eAdjust;
                            BaseAdjustMove(m_workerInfo.building.m_productPosition);
                            break;
                        case E_WorkerSubState.eAdjust:
                            m_workerInfo.subState = E_WorkerSubState.eProduct;
                            ChangeAnimation(m_strCut, m_iCutFBS, 0);
                            break;
                        default:
                            Debug.LogError("err");
                            break;
                    }
                }
                break;
			case E_WorkerMainState.eBackHome:
				// Unity destroys the object only at the end of the frame, so the worker can still
				// be removed from the created list after this call.
				UnityEngine.Object.Destroy(gameObject);
				WorkerMain.m_createdWorker.Remove(this);
				break;
			case E_WorkerMainState.eRedBag:
				// After each arrival a red bag worker runs to another random cell, so it keeps
				// moving until it is clicked.
				RunToRandID();
				break;
            default:
                Debug.LogError("err");
                break;
        }

    }
#endregion

   

    /// <summary>
    /// RecvEvent also passes "OnClick" to SetHeadState as the message name, so a click on the head
    /// icon ends here as well.
    /// </summary>
    private void OnClick()
    {


        
        if (BuildingManager.GetTownType() == BuildingManager.TownType.SpiteVisit)
        {
            
            mCurrKidnapFarmer = gameObject;
            // The cast needs slot 36 of GlobalData to hold the visited player's enter-town data;
            // any other type there throws InvalidCastException.
            CMD_G_EnterTown_Others_Suc OthersInfo = (CMD_G_EnterTown_Others_Suc)PlayerData.GlobalData[36];
            CMD_G_SeekKidnapApply seekKidnapApply=new CMD_G_SeekKidnapApply();
            seekKidnapApply.dwUserID = TownMain.GetMasterInfo().dwUserID;
            seekKidnapApply.dwDstUserID = OthersInfo.dwUserID;
            seekKidnapApply.iType = 2;
            // The request struct is turned into bytes and sent under the seek main/sub command
            // pair, and the battle head then shows the visited player's name, level and
            // occupation.
            byte[] data = Converter.Struct2Bytes(seekKidnapApply);
            HandleGameNetMessage.SendNetData(data, CMD_GAME.MAIN_G_SEEK, CMD_GAME.SUB_G_SEEK_KIDNAP_APPLY);
            
            VisitNetMsg.SetBattleHeadInfo(OthersInfo.cUserName, OthersInfo.iLevel, OthersInfo.iOccupation,false);
        }
        else if (BuildingManager.GetTownType() == BuildingManager.TownType.Own)
        {
            switch (m_workerInfo.mainState)
            {
                case E_WorkerMainState.eNoJob:
                    // An idle worker shows a toast and runs off to a random cell.
                    Toast.Show(UILabelEx.Get("又想抓我干苦力，快逃啊！"), null, "DynamicPrefabs/UIToast/Toast");
                    RunToRandID();
                    break;
                case E_WorkerMainState.eProductStone:
                case E_WorkerMainState.eProductFood:
                case E_WorkerMainState.eProductWood:
                case E_WorkerMainState.eProductOre:
                case E_WorkerMainState.eCreateBuild:
                    // A working worker hands the click to the building it is assigned to.
                    m_workerInfo.building.OnClick();
                    break;
                case E_WorkerMainState.eEvent:
                    {
                        // The dialog and the two choices are read from fixed-size byte arrays, so
                        // the trailing NUL padding is trimmed. An empty dialog means no question:
                        // the award is applied at once with the iAwardID that RecvEvent set to 0.
                        // Otherwise a two-button box sends its answer back to SelectButtonA or
                        // SelectButtonB on this object.
                        G_Event data = new G_Event();
                        ScriptInfo.GetEvent(m_workerInfo.iEventID, ref data);
                        string eventMsg = System.Text.Encoding.UTF8.GetString(data.cDialog).TrimEnd('\0');
                        string eventChoice1Msg = System.Text.Encoding.UTF8.GetString(data.cChoice1).TrimEnd('\0');
                        string eventChoice2Msg = System.Text.Encoding.UTF8.GetString(data.cChoice2).TrimEnd('\0');
                        if (eventMsg == string.Empty)
                        {
                            EventNetMsg.SendApplyEventAward(m_workerInfo.iEventIndex, m_workerInfo.iAwardID, EventNetMsg.EVENT_TYPE_WORKER);
                            m_workerInfo.subState = E_WorkerSubState.eApllying;
                        }
                        else
                            SelectBox.CreateEventQ("隐士", eventMsg, eventChoice1Msg, eventChoice2Msg, gameObject, "SelectButtonA", gameObject, "SelectButtonB");

                        GuidePrompt.RefreshPrompt("工人事件", this);
                    }
                    break;
				case E_WorkerMainState.eRedBag:
				{
					// No second request goes out while the sub state is eApllying or eApllyed.
					if(m_workerInfo.subState == E_WorkerSubState.eApllyed || m_workerInfo.subState == E_WorkerSubState.eApllying)
						Toast.Show(UILabelEx.Get("点你妹啊，加班费已经被你扣了！"), null, "DynamicPrefabs/UIToast/Toast");
					else
					{
						// The sub state changes only when SendActiveRequest returns true, so after
						// a failed send the worker can be clicked again.
						ActivitiesData data=ActivitiesData.GetFirstDataByType((int)ENUM_ACTIVE_TYPE.ACTIVE_DAYACTIVITY_ID32);
						if(ActivitiesNetMsg.SendActiveRequest(data))
							m_workerInfo.subState = E_WorkerSubState.eApllying;
					}
				}break;
                default:
                    Debug.LogError("error worker status :" + m_workerInfo.mainState);
                    break;
            }
        }
    }

    /// <summary>
    /// Builds the award display from the event's award. If the dynamic reward entry has a nonzero
    /// iRewardID its parallel arrays are used; if not, the common cost-reward group is used. Both
    /// paths copy only food, gold, civic contribution and XP, and a later matching slot overwrites
    /// an earlier one. Only the first two nonzero items become iProp1 and iProp2; for example, item
    /// ids {0,7,0,9,4} give prop 7 and prop 9, and 4 is dropped.
    /// </summary>
    private void GetAward()
    {
        G_EventAward data = new G_EventAward();
        ScriptInfo.GetEventAward(m_workerInfo.iEventID, m_workerInfo.iAwardID, ref data);
        CMD_G_ActiveRewardUpdate rewardUpdate = PlayerData.GlobalData.GetData<CMD_G_ActiveRewardUpdate>(PlayerData.DYN_VALUE.VT_REWARD, data.iActiveRewardID);
        AwardItemsInfo info = new AwardItemsInfo();
        if (rewardUpdate.iRewardID != 0)
        {
            int iPropCount = 0;
            for (int i = 0; i < rewardUpdate.aResID.Length; i++)
            {
                // Ids of zero or below mark empty slots.
                if (rewardUpdate.aResID[i] <= 0)
                    continue;
                if (rewardUpdate.aResID[i] == (int)E_SubResType.eFood)
                    info.iFood = rewardUpdate.aResNum[i];
                else if (rewardUpdate.aResID[i] == (int)E_SubResType.eGold)
                    info.iGold = rewardUpdate.aResNum[i];
                else if (rewardUpdate.aResID[i] == (int)E_SubResType.eCiviConstrib)
                    info.iCivi = rewardUpdate.aResNum[i];
                else if (rewardUpdate.aResID[i] == (int)E_SubResType.ePlayerXP)
                    info.iXp = rewardUpdate.aResNum[i];
                else
                    continue;
            }
            // iPropCount counts the items taken so far; the loop stops after the second one.
            for (int i = 0; i < rewardUpdate.aItemID.Length; i++)
            {
                if (rewardUpdate.aItemID[i] != 0)
                {
                    if (iPropCount == 0)
                    {
                        info.iProp1 = rewardUpdate.aItemID[i];
                        info.iPropNum1 = rewardUpdate.aItemNum[i];
                    }
                    else if (iPropCount == 1)
                    {
                        info.iProp2 = rewardUpdate.aItemID[i];
                        info.iPropNum2 = rewardUpdate.aItemNum[i];
                        break;
                    }
                    iPropCount++;
                }
            }
        }
        else
        {
            int iPropCount = 0;
            // This fallback follows the same rules as the dynamic reward branch above.
            G_CostRewardGroup groupData = FightTeamStructs.GetCostRewardGroup(data.iCommonRewardID);
            for (int i = 0; i < groupData.res.Length; i++)
            {
                if (groupData.res[i].iID <= 0)
                    continue;
                if (groupData.res[i].iID == (int)E_SubResType.eFood)
                    info.iFood = groupData.res[i].iNum;
                else if (groupData.res[i].iID == (int)E_SubResType.eGold)
                    info.iGold = groupData.res[i].iNum;
                else if (groupData.res[i].iID == (int)E_SubResType.eCiviConstrib)
                    info.iCivi = groupData.res[i].iNum;
                else if (groupData.res[i].iID == (int)E_SubResType.ePlayerXP)
                    info.iXp = groupData.res[i].iNum;
                else
                    continue;
            }
            for (int i = 0; i < groupData.item.Length; i++)
            {
                if (groupData.item[i].iID != 0)
                {
                    if (iPropCount == 0)
                    {
                        info.iProp1 = groupData.item[i].iID;
                        info.iPropNum1 = groupData.item[i].iNum;
                    }
                    else if (iPropCount == 1)
                    {
                        info.iProp2 = groupData.item[i].iID;
                        info.iPropNum2 = groupData.item[i].iNum;
                        break;
                    }
                    iPropCount++;
                }
            }
        }
        // The award items appear at the worker's local position.
        AwardItem.CreateManyAwardItems(transform.localPosition, info);

        // Clears the event and returns the worker to idle; BaseAI then chooses its next move.
        m_workerInfo.iEventID = 0;
        m_workerInfo.iAwardID = 0;
        m_workerInfo.iEventIndex = 0;
        m_workerInfo.mainState = E_WorkerMainState.eNoJob;
        m_workerInfo.subState = E_WorkerSubState.eNon;
        m_headState.SetHeadState(string.Empty);
        m_workerInfo.strEventIcon = string.Empty;
        BaseAI();
    }

    /// <summary>
    /// RandEmptyBoxID returns -1 when no cell is free; then an error is logged and no worker is
    /// created.
    /// </summary>
    public static void CreateWorker(E_WorkerType eWorkerType, AssetBundleLoader.DelegateAdded onFinish = null)
    {
        int iMapID = CityMap.RandEmptyBoxID();
        if (iMapID == -1)
        {
            Debug.LogError("err");
            return;
        }
        CreateWorker(eWorkerType, iMapID, onFinish);
    }

    /// <summary>
    /// Carries the cell and worker type through AssetBundleLoader.AddChild to Ready, boxed as an
    /// object.
    /// </summary>
    struct Param
    {
        public int iMapID;
        public E_WorkerType eWorkerType;
    }
    /// <summary>
    /// Runs once the prefab instance has been added. Unboxing needs a Param, and the worker is
    /// registered in m_createdWorker before Init starts BaseAI.
    /// </summary>
    void Ready(System.Object param)
	{
        Param p = (Param)param;
        Transform t = transform;
        t.localScale = Vector3.one;
        t.localPosition = CityMap.GetPositon(p.iMapID);
        name = "Worker";

        WorkerMain.m_createdWorker.Add(this);
        Init(p.iMapID, p.eWorkerType);
    }

    public static void CreateWorker(E_WorkerType eWorkerType, int iMapID, AssetBundleLoader.DelegateAdded onFinish)
    {
        // Without the City/CityEvent parent the call returns quietly: no worker is loaded and
        // onFinish is never called.
        GameObject parent = GameObject.Find("City/CityEvent");

        if (parent == null)
        {
            return;
        }
        Param p = new Param();
        p.eWorkerType = eWorkerType;
        p.iMapID = iMapID;
		
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/CityUnit/WorkerModel", p,onFinish);
    }

    /// <summary>
    /// StopWork runs first, so the worker is idle before the next step is chosen. In order of
    /// priority it goes home, takes the next queued task, takes a saved event or wanders. The
    /// recursive call skips tasks for removed buildings until a valid task or an eNoJob node turns
    /// up.
    /// </summary>
    public void CompleteWork()
    {
        StopWork();
        if (WorkerMain.iFreeWorkerCount >= WORKER_TASK_LEVEL_FLAG)
            BackHome();
        else
        {
            WorkerTaskNode taskNode = WorkerMain.GetAndDeleteWorkTask();
            // A node whose state is eNoJob counts as no queued work.
            if (taskNode.eState != E_WorkerMainState.eNoJob)
            {
                BuildingDataInfo data = BuildingManager.GetBuildingData(taskNode.iBuildingID);
                // Work for a building the town no longer has is dropped for the next in line.
                if (data == null)
                    CompleteWork();
                else
                    GoToBuilding(data.buildingModel, taskNode.eState);
            }
            else
            {
                int iEventIndex = WorkerMain.GetAndDeleteSavedEvent();
                // An index of 0 means no event is saved; otherwise the index is mapped to an event
                // id through the worker event data.
                if (iEventIndex != 0)
                {
                    G_NormalEventProbability data = new G_NormalEventProbability();
                    ScriptInfo.GetWorkerEvent(iEventIndex, ref data);
                    RecvEvent(data.iEventID, iEventIndex);
                }
                else
                    BaseAI();
            }
        }
    }
    /// <summary>
    /// The interrupted task is queued in WorkerMain, where CompleteWork on any worker can pick it
    /// up again.
    /// </summary>
    void BreakWork()
    {
        WorkerTaskNode taskNode = StopWork();
        WorkerMain.SaveWorkTask(taskNode);
    }
    /// <summary>
    /// The node is filled before the fields are cleared, so it keeps the old building and state;
    /// the building id is 0 when there was no building.
    /// </summary>
    public WorkerTaskNode StopWork()
    {
        WorkerTaskNode node = new WorkerTaskNode();
        node.iBuildingID = m_workerInfo.building == null ? 0 : m_workerInfo.building.m_iBuildingID;
        node.eType = E_GoToWorkType.eNomal;
        node.eState = m_workerInfo.mainState;

        m_effectAir.SetActive(false);
        m_workerInfo.strEventIcon = string.Empty;
        m_headState.SetHeadState(string.Empty);
        m_workerInfo.mainState = E_WorkerMainState.eNoJob;
        m_workerInfo.subState = E_WorkerSubState.eNon;
        m_workerInfo.building = null;
        return node;
    }
    /// <summary>
    /// Events are taken only in the own town and ignored elsewhere. The head icon becomes clickable
    /// through OnClick, movement stops, and the mapped animation plays.
    /// </summary>
    public void RecvEvent(int iEventID, int iEventIndex)
    {
        if (BuildingManager.GetTownType() == BuildingManager.TownType.Own)
        {
            m_workerInfo.mainState = E_WorkerMainState.eEvent;
            m_workerInfo.iAwardID = 0;
            m_workerInfo.iEventIndex = iEventIndex;
            m_workerInfo.iEventID = iEventID;
            G_Event data = new G_Event();
            ScriptInfo.GetEvent(iEventID, ref data);
            // The icon name is decoded from a fixed byte array and trimmed; strEventIcon adds the
            // "icon_" prefix again when read.
            m_workerInfo.strEventIcon = System.Text.Encoding.UTF8.GetString(data.cIcon);
            Converter.RealTrim(ref m_workerInfo.strEventIcon);
            m_headState.SetHeadState("icon_" + m_workerInfo.strEventIcon, true, gameObject, "OnClick");
            StopMove();
            ChangeAnimation(m_eventAndAnimation[iEventID], 4, 0);
            GuidePrompt.PromptWorkerEvent(this);
        }
    }
    /// <summary>
    /// A normal move runs to the cell and lets MoveEnd handle arrival in eRun. Any other type
    /// teleports: it sets the cell, snaps the position with AdjustZ and calls MoveEnd at once in
    /// eAdjust. A production job therefore starts its animation without the move to
    /// m_productPosition.
    /// </summary>
    public void GoToDestination(int iMapID, E_WorkerMainState eState, E_GoToWorkType type = E_GoToWorkType.eNomal)
    {
        m_workerInfo.mainState = eState;
        if (type == E_GoToWorkType.eNomal)
        {
            m_workerInfo.subState = E_WorkerSubState.eRun;
            RunTo(iMapID);
        }
        else
        {
            m_workerInfo.subState = E_WorkerSubState.eAdjust;
            StopMove();
            m_iCurMapID = iMapID;
            ChangeDestination(iMapID);
            transform.localPosition = CityMap.AdjustZ(CityMap.GetPositon(iMapID));
            MoveEnd();
        }
    }
    /// <summary>
    /// With a null building the worker heads to a random empty cell and its building field is left
    /// unchanged. Decorate buildings accept only construction; for other jobs the early return
    /// leaves all state as it was.
    /// </summary>
    public void GoToBuilding(BuildingModel building, E_WorkerMainState eState, E_GoToWorkType type = E_GoToWorkType.eNomal)
    {
        int iMapID = 0;
        if (building == null)
        {
            iMapID = CityMap.RandEmptyBoxID();
        }
        else
        {
            if (building.buildingData.iBuildingType == (int)BuildingType.Decorate
                && eState != E_WorkerMainState.eCreateBuild)
                return;
            m_workerInfo.building = building;
            iMapID = building.m_iMapID;
        }
        GoToDestination(iMapID, eState, type);

    }
    /// <summary>
    /// Runs the base Init for the cell, resets every WorkerInfo field, then starts the idle AI.
    /// </summary>
    private void Init(int mapID, E_WorkerType eWorkerType)
    {
        Init(mapID);
        m_workerInfo.building = null;
        m_workerInfo.iEventID = 0;
        m_workerInfo.iEventIndex = 0;
        m_workerInfo.iAwardID = 0;
        m_workerInfo.mainState = E_WorkerMainState.eNoJob;
        m_workerInfo.subState = E_WorkerSubState.eNon;
        m_workerInfo.eWorkerType = eWorkerType;
        m_effectAir.SetActive(false);
        m_headState.SetHeadState(string.Empty);
        BaseAI();
    }
    /// <summary>
    /// Construction alternates between eAdjust and eCreateBuild. Each arrival in eAdjust starts the
    /// build animation, and each MoveEnd in eCreateBuild steps the worker to a new spot near the
    /// building.
    /// </summary>
    private void LogicCreateBuild()
    {
        switch (m_workerInfo.subState)
        {
            case E_WorkerSubState.eRun:
                m_workerInfo.subState = E_WorkerSubState.eAdjust;
                BaseAdjustMove(m_workerInfo.building.m_productPosition);
                break;
            case E_WorkerSubState.eAdjust:
                m_workerInfo.subState = E_WorkerSubState.eCreateBuild;
                // Random.Range with ints excludes the upper bound, so the third ChangeAnimation
                // argument is 2, 3 or 4.
                int iRandNum = UnityEngine.Random.Range(2, 5);
                ChangeAnimation(m_strBuild, m_iBuildFBS, iRandNum);
                m_effectAir.SetActive(true);
                AudioMain.PlaySoundAudio(AudioMain.AUDIO_NAME_BUILD, AudioMain.STYLE.NotOver);
                break;
            case E_WorkerSubState.eCreateBuild:
                m_workerInfo.subState = E_WorkerSubState.eAdjust;
                Vector3 v = new Vector3();
                int iXRow = 0;
                // iLocalID cycles 0 to 4 and gives offsets 0, 1, 2, -1 and -2. For example,
                // iLocalID 3 gives iXRow -1, so x = product x - 10 and y = product y + 1. A value
                // outside 0 to 4 leaves iXRow at 0 and does not advance.
                if (m_workerInfo.iLocalID == 0)
                {
                    m_workerInfo.iLocalID++;
                    iXRow = 0;
                }
                else if (m_workerInfo.iLocalID == 1)
                {
                    m_workerInfo.iLocalID++;
                    iXRow = 1;
                }
                else if (m_workerInfo.iLocalID == 2)
                {
                    m_workerInfo.iLocalID++;
                    iXRow = 2;
                }
                else if (m_workerInfo.iLocalID == 3)
                {
                    m_workerInfo.iLocalID++;
                    iXRow = -1;
                }
                else if (m_workerInfo.iLocalID == 4)
                {
                    m_workerInfo.iLocalID = 0;
                    iXRow = -2;
                }
                v.x = m_workerInfo.building.m_productPosition.x + 10 * iXRow;
                v.y = m_workerInfo.building.m_productPosition.y - 1 * iXRow;
                BaseAdjustMove(v);

                m_effectAir.SetActive(false);
                break;
            default:
                Debug.LogError("err");
                break;
        }
    }

    /// <summary>
    /// Choice A sends award 0 and choice B sends award 1; the method names match the messages
    /// passed to CreateEventQ.
    /// </summary>
    private void SelectButtonA()
    {
        m_workerInfo.subState = E_WorkerSubState.eApllying;
        m_workerInfo.iAwardID = 0;
        EventNetMsg.SendApplyEventAward(m_workerInfo.iEventIndex, m_workerInfo.iAwardID, EventNetMsg.EVENT_TYPE_WORKER);
    }

    private void SelectButtonB()
    {
        m_workerInfo.subState = E_WorkerSubState.eApllying;
        m_workerInfo.iAwardID = 1;
        EventNetMsg.SendApplyEventAward(m_workerInfo.iEventIndex, m_workerInfo.iAwardID, EventNetMsg.EVENT_TYPE_WORKER);
    }

    /// <summary>
    /// GetAward ends by setting eNoJob/eNon and calling BaseAI; eHavesting is written after that
    /// and replaces eNon.
    /// </summary>
    public void StartHavest()
    {
        m_headState.SetHeadState(string.Empty);
        GetAward();
        m_workerInfo.subState = E_WorkerSubState.eHavesting;
    }

    /// <summary>
    /// Returns the event index read before the fields are cleared, so BreakEvent can save it;
    /// EventTimeOut drops it, so a timed-out event is not requeued.
    /// </summary>
    int CancelEvent()
    {
        int iEvent = m_workerInfo.iEventIndex;
        m_workerInfo.mainState = E_WorkerMainState.eNoJob;
        m_workerInfo.subState = E_WorkerSubState.eNon;
        m_workerInfo.iEventID = 0;
        m_workerInfo.iEventIndex = 0;
        m_headState.SetHeadState(string.Empty);
        // CancelEvent sets the worker idle and calls Stay(2) before it returns the index.
        Stay(2);
        return iEvent;
    }

    void BreakEvent()
    {
        int iEvent = CancelEvent();
        WorkerMain.SaveWorkerEvent(iEvent);
    }

    /// <summary>
    /// Unlike BreakEvent, this also refreshes the worker event guide prompt.
    /// </summary>
    public void EventTimeOut()
    {
        CancelEvent();
        GuidePrompt.RefreshPrompt("工人事件", this);
    }

    /// <summary>
    /// Saves what was interrupted, either the event index or the work task, then sends the worker
    /// on. Idle, going-home and red bag states are not saved.
    /// </summary>
    public void CancelEventToWorker(BuildingModel building, E_WorkerMainState eState, E_GoToWorkType type = E_GoToWorkType.eNomal)
    {
        switch (m_workerInfo.mainState)
        {
            case E_WorkerMainState.eEvent:
                BreakEvent();
                break;
            case E_WorkerMainState.eProductStone:
            case E_WorkerMainState.eProductFood:
            case E_WorkerMainState.eProductWood:
            case E_WorkerMainState.eProductOre:
            case E_WorkerMainState.eTrainPet:
            case E_WorkerMainState.eCreateBuild:
                BreakWork();
                break;
            default:
                break;
        }

        GoToBuilding(building, eState, type);
    }

    /// <summary>
    /// The worker runs to the camp cell; MoveEnd in eBackHome then destroys it. The sub state is
    /// not changed.
    /// </summary>
    public void BackHome()
    {
        m_workerInfo.mainState = E_WorkerMainState.eBackHome;
        RunTo(WorkerMain.iRandCampMapID);
    }

    #region Get
    public E_WorkerMainState mainState
    {
        get
        {
            return m_workerInfo.mainState;
        }
    }
    public int iEventID
    {
        get
        {
            return m_workerInfo.iEventID;
        }
    }
    public E_WorkerSubState subState
    {
        get
        {
            return m_workerInfo.subState;
        }
        set
        {
            m_workerInfo.subState = value;
        }
    }
    public int iCurMapID
    {
        get
        {
            return m_iCurMapID;
        }
    }
    /// <summary>
    /// Returns 0 when no building is assigned.
    /// </summary>
    public int iBuildingID
    {
        get
        {
            if (m_workerInfo.building != null)
                return m_workerInfo.building.m_iBuildingID;
            else
                return 0;
        }
    }
    /// <summary>
    /// The prefix is added even when no icon is stored.
    /// </summary>
    public string strEventIcon
    {
        get
        {
            return "icon_" + m_workerInfo.strEventIcon;
        }
    }
    #endregion
}
