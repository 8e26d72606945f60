using System.Runtime.InteropServices;

/// <summary>
/// One joinable room of the room list.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TeamDuplicateRoom
{
    public int iRoomID;
    public int iSceneID;
    public int iDifficulty;
    public int iCount;
}
