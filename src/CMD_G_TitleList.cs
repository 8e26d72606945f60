using System.Runtime.InteropServices;

/// <summary>
/// The ids of the titles the player holds; empty slots are 0.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TitleList
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public int[] iTitle;
}
