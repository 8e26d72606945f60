using UnityEngine;

/// <summary>
/// The city scene's controller: it takes the player's entry, sends the building requests and takes
/// the server's answers to them (an upgrade begun, sped up or done), keeping the buildings and their
/// workers in step.
/// </summary>
public class CityMain : GameMsgHandler
{
    public static CityMain Instance;

    /// <summary>
    /// The player has entered the game: the server has sent the player's data.
    /// </summary>
    public static bool HasLogined()
    {
        return PlayerData.MyData != null;
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        RegisterNetEvent(CMD_GAME.MAIN_G_APPLY_UPGRADE_CITY, CMD_GAME.SUB_G_APPLY_UPGRADE_BUILD_SUC);
        RegisterNetEvent(CMD_GAME.MAIN_G_APPLY_UPGRADE_CITY, CMD_GAME.SUB_G_UPGRADE_SPEED_UP_SUC);
        RegisterNetEvent(CMD_GAME.MAIN_G_APPLY_UPGRADE_CITY, CMD_GAME.SUB_G_UPGRADE_BUILD_FINISH);
        RegisterNetEvent(CMD_GAME.MAIN_G_ENTER_ENV, CMD_GAME.SUB_G_PLAYER_DATA);
        RegisterNetEvent(CMD_GAME.MAIN_G_ENTER_ENV, CMD_GAME.SUB_G_ENTER_FINISH);
        RegisterNetEvent(CMD_GAME.MAIN_G_ENTER_ENV, CMD_GAME.SUB_G_BUILDING_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_SEEK, CMD_GAME.SUB_G_SEEK_ENTER_TOWN_SUC);
        RegisterNetEvent(CMD_GAME.MAIN_G_ENTER_ENV, CMD_GAME.SUB_G_MASTER_INFO);
    }

    public static void SendBuildingRequest(CMD_GAME sub, int iBuildingID)
    {
        CMD_G_BuildingRequest req = new CMD_G_BuildingRequest();
        req.dwUserID = TownMain.GetMasterInfo().dwUserID;
        req.iBuildingID = iBuildingID;
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(req), CMD_GAME.MAIN_G_APPLY_UPGRADE_CITY, sub);
    }

    void SendUpgradeSpeedEx(int iBuildingID)
    {
        SendBuildingRequest(CMD_GAME.SUB_G_UPGRADE_SPEED_UP_REQUEST, iBuildingID);
    }

    /// <summary>
    /// The answers carry the building's ID. A begun upgrade gets a free worker (or waits for one);
    /// a finished one raises the grade and lets its worker go.
    /// </summary>
    public override void HandleNetMsg(CMD_Net_Mes msg)
    {
        // Entering, the player's store is made with the master record; the player's id is the record's user id.
        if (msg.dwSubID == (uint)CMD_GAME.SUB_G_PLAYER_DATA)
        {
            CMD_G_MasterData master = Converter.Bytes2Struct<CMD_G_MasterData>(msg.byteData);
            PlayerData.MyData = new PlayerData();
            PlayerData.MyData[(int)PQT_Data.Master] = master;
            PlayerInfo.m_dwGameID = master.dwUserID;
            return;
        }
        // Later master records (gold, diamonds, stamina spent or gained) replace the stored one; the player's other data stays.
        if (msg.dwSubID == (uint)CMD_GAME.SUB_G_MASTER_INFO)
        {
            PlayerData.MyData[(int)PQT_Data.Master] = Converter.Bytes2Struct<CMD_G_MasterData>(msg.byteData);
            return;
        }
        // Once in the town, it gets as many workers as the player may have, and the guide is set up.
        if (msg.dwSubID == (uint)CMD_GAME.SUB_G_ENTER_FINISH)
        {
            // The town entered is the player's own.
            BuildingManager.m_townType = BuildingManager.TownType.Own;
            EnterGame.bGuideInit = true;
            int iNew = TownMain.GetMasterInfo().iMaxWorker - WorkerMain.m_createdWorker.Count;
            for (int i = 0; i < iNew; i++)
                Worker.CreateWorker(E_WorkerType.eNomal);
            return;
        }
        // The town's buildings, on entering.
        if (msg.dwSubID == (uint)CMD_GAME.SUB_G_BUILDING_INFO)
        {
            foreach (CMD_G_BuildingInfo info in Converter.Bytes2Structs<CMD_G_BuildingInfo>(msg.byteData))
                BuildingManager.SetBuilding(info);
            if (MasterWnd.Wnd != null)
                MasterWnd.Wnd.UpdateDisplay(null);
            return;
        }
        // A rival's town is entered: its owner is kept for the workers' kidnap requests there.
        if (msg.dwSubID == (uint)CMD_GAME.SUB_G_SEEK_ENTER_TOWN_SUC)
        {
            PlayerData.GlobalData[36] = Converter.Bytes2Struct<CMD_G_EnterTown_Others_Suc>(msg.byteData);
            BuildingManager.m_townType = BuildingManager.TownType.SpiteVisit;
            return;
        }
        int iBuildingID = Converter.Bytes2Int(msg.byteData);
        BuildingDataInfo data = BuildingManager.GetBuildingData(iBuildingID);
        if (data == null)
            return;
        if (msg.dwSubID == (uint)CMD_GAME.SUB_G_APPLY_UPGRADE_BUILD_SUC)
        {
            data.mainState = BuildingMainState.eUpGrading;
            data.fUpGradeEndTime = Time.time + data.InfoBuildingUpgrade.iNeedTime;
            Worker worker = WorkerMain.GetFreeWorker();
            if (worker != null)
                worker.GoToBuilding(data.buildingModel, E_WorkerMainState.eCreateBuild);
            else
            {
                WorkerTaskNode node = new WorkerTaskNode();
                node.iBuildingID = iBuildingID;
                node.eState = E_WorkerMainState.eCreateBuild;
                WorkerMain.SaveWorkTask(node);
            }
        }
        else if (data.mainState == BuildingMainState.eUpGrading)
        {
            data.mainState = BuildingMainState.eIdle;
            data.iBuildingGrade++;
            foreach (Worker worker in WorkerMain.m_createdWorker.ToArray())
            {
                if (worker.iBuildingID == iBuildingID && worker.mainState == E_WorkerMainState.eCreateBuild)
                    worker.CompleteWork();
            }
        }
        if (MasterWnd.Wnd != null)
            MasterWnd.Wnd.UpdateDisplay(null);
    }
}
