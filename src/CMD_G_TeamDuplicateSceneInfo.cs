using System.Runtime.InteropServices;

/// <summary>
/// An opened scene; iDifficulty[d] above 0 means difficulty d is open.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TeamDuplicateSceneInfo
{
    public int iSceneID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public int[] iDifficulty;
}
