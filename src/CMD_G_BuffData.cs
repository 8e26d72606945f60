using System.Runtime.InteropServices;

/// <summary>
/// A buff on the player or a partner (SUB_G_BUFF_INFO): the buff item iID.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_BuffData
{
    public int iID;
}
