/*
 * Byte-packed body holding only the user's ID, 4 bytes long.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TeamDuplicateAutoMatch
{
    public uint dwUserID;
}
