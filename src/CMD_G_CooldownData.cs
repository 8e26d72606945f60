using System.Runtime.InteropServices;

/// <summary>A cooldown, kept in MyData[MAIN_G_COOLDOWN, ENUM_COOLDOWN]; leftTime is when it ends, in GlobalMethod.CalcTotalSeconds seconds.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_CooldownData
{
    public long leftTime;
}
