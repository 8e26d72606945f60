/// <summary>
/// The clan's data, stored like PlayerData: MyData is the player's own clan, GlobalData the
/// clan lists (invitations and the like).
/// </summary>
public class ClanData : PlayerData
{
    public static new ClanData MyData = new ClanData();
    public static new ClanData GlobalData = new ClanData();

    /// <summary>True once the timed boss window was opened: boss chests then read its tables.</summary>
    public static bool m_bTimeBoss;
    /// <summary>Time.time when the timed boss's state (slot 15) came.</summary>
    public static float m_TimeBossSystem;

    /// <summary>The clan's id (slot 2).</summary>
    public uint ClanID
    {
        get { return GetData<CMD_G_FightTeamBase>(2).dwFTID; }
    }

    /// <summary>Whether the user leads this clan (slot 2).</summary>
    public bool IsClanLeader(uint userID)
    {
        return GetData<CMD_G_FightTeamBase>(2).dwLeaderID == userID;
    }
}
