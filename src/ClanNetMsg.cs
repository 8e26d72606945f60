/*
 * Registers the clan sub commands and dispatches them in one switch on dwSubID. Each case parses
 * the payload, stores it in ClanData.MyData under a fixed key or a FightTeamDataType slot, and
 * then refreshes the open window that shows it, found through MasterWnd.GetInstance. The member
 * list also feeds SocialData.mClan and the team-fight invite window. Both science messages go
 * through UpdateScience. Any registered sub without its own case falls into default and is parsed
 * as timed-boss state.
 */
using UnityEngine;

/// <summary>
/// The clan's server messages that the clan windows show: the clan's base record, members,
/// blessings, the timed boss, the summoned boss's helpers and the boss chests opened.
/// </summary>
public class ClanNetMsg : GameMsgHandler
{
    void Start()
    {
        RegisterNetEvent(CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, CMD_GAME.SUB_G_FIGHTTEAM_BASE);
        RegisterNetEvent(CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, CMD_GAME.SUB_G_FIGHTTEAM_MEMBER);
        RegisterNetEvent(CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, CMD_GAME.SUB_G_FIGHTTEAM_SCIENCE_UP_GRADE_SUC);
        RegisterNetEvent(CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, CMD_GAME.SUB_G_FIGHTTEAM_SCIENCE_INFO);
        // These two pairs have no case of their own and are handled by default. A new registration
        // added without a case would also be parsed as boss state.
        RegisterNetEvent(CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_FIGHT_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_FIGHT_RETURN);
        RegisterNetEvent(CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, CMD_GAME.SUB_G_FIGHTTEAM_HELP_SUMMON_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, CMD_GAME.SUB_G_FIGHTTEAM_SUMMON_REWARD_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, CMD_GAME.SUB_G_FIGHTTEAM_UPDATA_SUMMON);
        RegisterNetEvent(CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_REWARD_INFO);
    }

    public override void HandleNetMsg(CMD_Net_Mes netData)
    {
        switch ((CMD_GAME)netData.dwSubID)
        {
            case CMD_GAME.SUB_G_FIGHTTEAM_BASE:
                // Key 2 holds the clan base record, which ClanEventSender reads dwFTID from.
                ClanData.MyData[2] = Converter.Bytes2Struct<CMD_G_FightTeamBase>(netData.byteData);
                ClanViewManage leader = MasterWnd.GetInstance<ClanViewManage>();
                if (leader != null)
                {
                    leader.UpdateDisplay(null);
                }
                break;
            case CMD_GAME.SUB_G_FIGHTTEAM_HELP_SUMMON_INFO:
                // Stored without refreshing any window.
                ClanData.MyData[(int)FightTeamDataType.HelpSummonResult] = Converter.Bytes2Struct<CMD_G_FightTeamHelpSummonInfo>(netData.byteData);
                break;
            case CMD_GAME.SUB_G_FIGHTTEAM_SUMMON_REWARD_INFO:
            case CMD_GAME.SUB_G_FIGHTTEAM_UPDATA_SUMMON:
            case CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_REWARD_INFO:
                // The chests opened, by chest: a claim's answer adds its chest, the summon's
                // refresh brings all of them; the timed boss keeps its own table.
                bool bTimeBoss = netData.dwSubID == (uint)CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_REWARD_INFO;
                // Timed-boss chests and summon chests go to separate tables. bTimeBoss is kept so
                // the display check below can compare it.
                int type = (int)(bTimeBoss ? FightTeamDataType.TimeBossInfo : FightTeamDataType.SummonInfo);
                if (netData.dwSubID == (uint)CMD_GAME.SUB_G_FIGHTTEAM_UPDATA_SUMMON)
                {
                    // Only the full refresh clears the table first. The other two messages merge
                    // by chest index, so earlier chests stay.
                    ClanData.MyData[type] = null;
                }
                ClanRelicView relic = MasterWnd.GetInstance<ClanRelicView>();
                foreach (FightTeamSummonItem item in Converter.Bytes2Structs<FightTeamSummonItem>(netData.byteData))
                {
                    ClanData.MyData[type, item.iChestIndex] = item;
                    // The relic view is updated only when it shows the same boss kind. For
                    // example, timed-boss chests arriving while it shows summon chests are stored
                    // but not drawn.
                    if (relic != null && ClanData.m_bTimeBoss == bTimeBoss)
                    {
                        relic.UpdateDisplay(item);
                    }
                }
                break;
            case CMD_GAME.SUB_G_FIGHTTEAM_MEMBER:
                // Cleared first, so members who have left disappear from the stored list.
                ClanData.MyData[(int)FightTeamDataType.MemberInfo] = null;
                foreach (CMD_G_FightTeamMember member in Converter.Bytes2Structs<CMD_G_FightTeamMember>(netData.byteData))
                {
                    ClanData.MyData[(int)FightTeamDataType.MemberInfo, member.dwUserID] = member;
                    // The player is left out of the clan friend list. This handler only adds or
                    // overwrites mClan entries by user ID.
                    if (member.dwUserID != PlayerInfo.m_dwGameID)
                    {
                        // Status index 0 of iStatus becomes the friend record's 1 or 0.
                        SocialData.mClan[member.dwUserID] = new CMD_G_FriendData() { dwUserID = PlayerInfo.m_dwGameID, dwF_UID = member.dwUserID, cF_NickName = member.cNickName, iF_Grade = member.iGrade, iF_Status = ClientData.GetStatus(0, member.iStatus) ? 1 : 0 };
                    }
                }
                WndInvite invite = WndBase.GetInstance<WndInvite>();
                // The invite window is refreshed only when it is open for team fighting.
                if (invite != null && invite.mType == SocialType.InviteTeamFighting)
                {
                    invite.UpdateDisplay();
                }
                ClanViewManage manage = MasterWnd.GetInstance<ClanViewManage>();
                if (manage != null)
                {
                    manage.UpdateDisplay(ClanData.MyData.GetDict((int)FightTeamDataType.MemberInfo));
                }
                break;
            case CMD_GAME.SUB_G_FIGHTTEAM_SCIENCE_UP_GRADE_SUC:
                // A single upgraded science is stored under Science. The full list below goes to
                // the separate TeamScience table.
                NumberScience sci = Converter.Bytes2Struct<NumberScience>(netData.byteData);
                ClanData.MyData[(int)FightTeamDataType.Science, sci.iScienceID] = sci;
                UpdateScience(sci);
                break;
            case CMD_GAME.SUB_G_FIGHTTEAM_SCIENCE_INFO:
                foreach (CMD_G_TeamScience team in Converter.Bytes2Structs<CMD_G_TeamScience>(netData.byteData))
                {
                    ClanData.MyData[(int)FightTeamDataType.TeamScience, team.iScienceID] = team;
                    UpdateScience(team);
                }
                break;
            default:
                // The boss's state, on its own or as the answer to a fight.
                ClanData.MyData[15] = Converter.Bytes2Struct<CMD_G_FTTimeBossFightInfo>(netData.byteData);
                ClanData.m_TimeBossSystem = Time.time;
                ClanWndTimeBoss boss = MasterWnd.GetInstance<ClanWndTimeBoss>();
                if (boss != null)
                {
                    boss.UpdateDisplay(null);
                }
                break;
        }
    }

    /// <summary>
    /// Prefers ClanViewScience and falls back to WndScience. sci is either a NumberScience or a
    /// CMD_G_TeamScience, so the window must handle both types.
    /// </summary>
    void UpdateScience(object sci)
    {
        MasterWnd wnd = MasterWnd.GetInstance<ClanViewScience>();
        if (wnd == null)
        {
            wnd = MasterWnd.GetInstance<WndScience>();
        }
        if (wnd != null)
        {
            wnd.UpdateDisplay(sci);
        }
    }
}
