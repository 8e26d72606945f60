using System.Runtime.InteropServices;

/// <summary>
/// An announcement from the server.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct CMD_G_Announcement
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
    public string cContent;
}
