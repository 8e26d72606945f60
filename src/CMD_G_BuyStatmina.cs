using System.Runtime.InteropServices;

/// <summary>Buy stamina for diamonds (MAIN_G_MARKET_EVENT_CITY / SUB_G_MARKET_BUY_STATMINA).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_BuyStatmina
{
    public uint dwUserID;
    public int iDiamod;
}
