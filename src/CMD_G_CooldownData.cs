using System.Runtime.InteropServices;

/// <summary>A cooldown, kept in MyData[MAIN_G_COOLDOWN, iCDType] (an ENUM_COOLDOWN, or 8 for the clan boss's revive); leftTime is when it ends, in GlobalMethod.CalcTotalSeconds seconds.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_CooldownData
{
    public int iCDType;
    public long leftTime;
}
