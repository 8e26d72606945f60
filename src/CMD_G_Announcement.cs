using System.Runtime.InteropServices;

/// <summary>A server announcement (GlobalData[GlobalDataType.AnnouncementInfo], keyed by its place in the server's list).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_G_Announcement
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
    public string cContent;
}
