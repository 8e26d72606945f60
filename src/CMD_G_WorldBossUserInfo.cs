/// <summary>
/// One row of a boss damage ranking.
/// </summary>
public struct CMD_G_WorldBossUserInfo
{
    public uint dwUserID;
    public int iRanking;
    public int iHurtValue;
    public float fHurtPercent;
    public byte[] cNickName;
}
