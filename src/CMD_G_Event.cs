using System.Runtime.InteropServices;

/// <summary>A town event from the server: new, awarded (with the choice) or timed out; iType 2 worker, 4 chest.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_Event
{
    public int iEventIndex;
    public int iAwardID;
    public int iType;
}
