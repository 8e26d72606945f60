/*
 * Byte-packed body: user ID, scene ID and difficulty, 12 bytes.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TeamDuplicateChangeRoomInfo
{
    public uint dwUserID;
    public int iSceneID;
    public int iDifficulty;
}
