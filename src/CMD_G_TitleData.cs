using System.Runtime.InteropServices;

/// <summary>
/// One owned title as the server sends it on entering: its time left and whether it is worn.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TitleData
{
    public int iTitleID;
    public int iEffectiveTime;
    public byte bIsUse;
}
