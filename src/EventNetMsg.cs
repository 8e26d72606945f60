/*
 * Handles the town event messages and sends award claims. Start registers four message kinds.
 * HandleNetMsg reads each payload as an array of CMD_G_Event. For each record it looks up the
 * scripted event to get its iEventID, then routes by sub id: award and time-out records go to
 * Award and TimeOut, and every other sub id counts as a new event. Worker events find their worker
 * by scanning the created workers for one in eEvent with the same iEventID. Chest events go
 * through Treasure's static list of event indexes.
 */
using UnityEngine;

/// <summary>
/// The town events: worker events and treasure chests. New events go to a free worker (or wait for
/// one) or become chests; an award or a time-out goes to the worker or chest of that event.
/// </summary>
public class EventNetMsg : GameMsgHandler
{
    /// <summary>
    /// Values of CMD_G_Event.iType. Any type other than EVENT_TYPE_WORKER takes the chest branches.
    /// </summary>
    public const int EVENT_TYPE_WORKER = 2;
    public const int EVENT_TYPE_TREASURE = 4;

    void Start()
    {
        RegisterNetEvent(CMD_GAME.MAIN_G_ENTER_ENV, CMD_GAME.SUB_G_EVENTS);
        RegisterNetEvent(CMD_GAME.MAIN_G_EVENT_CITY, CMD_GAME.SUB_G_EVENT);
        RegisterNetEvent(CMD_GAME.MAIN_G_EVENT_CITY, CMD_GAME.SUB_G_AWARD_EVENT);
        RegisterNetEvent(CMD_GAME.MAIN_G_EVENT_CITY, CMD_GAME.SUB_G_TIMEOUT_EVENT);
    }

    public static void SendApplyEventAward(int iEventIndex, int iAwardID, int iType)
    {
        CMD_G_ApplyEventAward req = new CMD_G_ApplyEventAward();
        req.dwUserID = TownMain.GetMasterInfo().dwUserID;
        req.iEventIndex = iEventIndex;
        req.iAwardID = iAwardID;
        req.iType = iType;
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(req), CMD_GAME.MAIN_G_EVENT_CITY, CMD_GAME.SUB_G_APPLY_AWARD_EVENT);
    }

    public override void HandleNetMsg(CMD_Net_Mes msg)
    {
        foreach (CMD_G_Event e in Converter.Bytes2Structs<CMD_G_Event>(msg.byteData))
        {
            G_NormalEventProbability data = new G_NormalEventProbability();
            if (e.iType == EVENT_TYPE_WORKER)
                ScriptInfo.GetWorkerEvent(e.iEventIndex, ref data);
            else
                ScriptInfo.GetTreasueEvent(e.iEventIndex, ref data);

            if (msg.dwSubID == (uint)CMD_GAME.SUB_G_AWARD_EVENT)
                Award(e, data.iEventID);
            else if (msg.dwSubID == (uint)CMD_GAME.SUB_G_TIMEOUT_EVENT)
                TimeOut(e, data.iEventID);
            else if (e.iType == EVENT_TYPE_WORKER)
            {
                Worker worker = WorkerMain.GetFreeWorker();
                if (worker != null)
                    worker.RecvEvent(data.iEventID, e.iEventIndex);
                else
                    WorkerMain.SaveWorkerEvent(e.iEventIndex);
            }
            else
            {
                Treasure.AddEventIndex(e.iEventIndex);
                // The index is added before UpdateTreasure so that the refresh includes the new
                // chest.
                Treasure.UpdateTreasure();
            }
        }
    }

    void Award(CMD_G_Event e, int iEventID)
    {
        if (e.iType == EVENT_TYPE_WORKER)
        {
            Worker worker = GetEventWorker(iEventID);
            if (worker != null)
                worker.StartHavest();
        }
        else
        {
            Treasure.GetTreasureAward(iEventID, e.iAwardID);
            Treasure.RemoveEventIndex(e.iEventIndex);
        }
    }

    void TimeOut(CMD_G_Event e, int iEventID)
    {
        if (e.iType == EVENT_TYPE_WORKER)
        {
            Worker worker = GetEventWorker(iEventID);
            if (worker != null)
                worker.EventTimeOut();
        }
        else
        {
            Treasure.EventTimeOut(iEventID);
            Treasure.RemoveEventIndex(e.iEventIndex);
        }
    }

    /// <summary>
    /// Returns the first created worker in eEvent whose iEventID matches, or null when there is
    /// none. The match is by scripted event id, not by event index.
    /// </summary>
    static Worker GetEventWorker(int iEventID)
    {
        foreach (Worker worker in WorkerMain.m_createdWorker)
        {
            if (worker.mainState == E_WorkerMainState.eEvent && worker.iEventID == iEventID)
                return worker;
        }
        return null;
    }
}
