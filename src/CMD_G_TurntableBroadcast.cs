using System.Runtime.InteropServices;

/// <summary>Someone's win on a wheel, for the broadcast ticker.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TurntableBroadcast
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] cNickName;
    public G_NomalValue reward;
}
