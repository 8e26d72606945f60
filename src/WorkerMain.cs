using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The town's workers: those on the map, the building work and the worker events waiting for a
/// free worker, and the camp they come from and go home to.
/// </summary>
public static class WorkerMain
{
    public static List<Worker> m_createdWorker = new List<Worker>();

    static List<WorkerTaskNode> m_workTask = new List<WorkerTaskNode>();
    static List<int> m_savedEvent = new List<int>();
    static int[] m_campMapID = { 0, 1, CityMap.COLUMN, CityMap.COLUMN + 1 };

    public static int iFreeWorkerCount
    {
        get
        {
            int iCount = 0;
            foreach (Worker w in m_createdWorker)
            {
                if (w.mainState == E_WorkerMainState.eNoJob)
                    iCount++;
            }
            return iCount;
        }
    }

    public static int iRandCampMapID
    {
        get { return m_campMapID[Random.Range(0, m_campMapID.Length)]; }
    }

    /// <summary>
    /// The first idle worker, or null.
    /// </summary>
    public static Worker GetFreeWorker()
    {
        foreach (Worker w in m_createdWorker)
        {
            if (w.mainState == E_WorkerMainState.eNoJob)
                return w;
        }
        return null;
    }

    /// <summary>
    /// The oldest queued work; a node in eNoJob when there is none.
    /// </summary>
    public static WorkerTaskNode GetAndDeleteWorkTask()
    {
        if (m_workTask.Count == 0)
            return new WorkerTaskNode();
        WorkerTaskNode node = m_workTask[0];
        m_workTask.RemoveAt(0);
        return node;
    }

    public static void SaveWorkTask(WorkerTaskNode node)
    {
        m_workTask.Add(node);
    }

    /// <summary>
    /// The oldest saved event index; 0 when there is none.
    /// </summary>
    public static int GetAndDeleteSavedEvent()
    {
        if (m_savedEvent.Count == 0)
            return 0;
        int iEventIndex = m_savedEvent[0];
        m_savedEvent.RemoveAt(0);
        return iEventIndex;
    }

    public static void SaveWorkerEvent(int iEventIndex)
    {
        m_savedEvent.Add(iEventIndex);
    }
}
