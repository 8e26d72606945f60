using System.Runtime.InteropServices;

/// <summary>A task the player holds (TASKS.m_taskData, keyed by task id).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TaskData
{
    public int iTaskID;
}
