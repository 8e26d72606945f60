using UnityEngine;

/// <summary>
/// Sends the player's requests that dialogs ask for by name.
/// </summary>
public class MasterMessage : MonoBehaviour
{
    public static MasterMessage Instance;

    void Awake()
    {
        Instance = this;
    }

    void SendDismissClan()
    {
        CMD_G_FightTeamQuery cmd = new CMD_G_FightTeamQuery();
        cmd.dwUserID = PlayerInfo.m_dwGameID;
        cmd.dwFTID = ClanData.MyData.GetData<CMD_G_FightTeamBase>(2).dwFTID;
        ClanEventSender.Sender.SendClanMessage<CMD_G_FightTeamQuery>(cmd, CMD_GAME.SUB_G_FIGHTTEAM_DISBAND);
    }
}
