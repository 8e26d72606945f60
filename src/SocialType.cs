/// <summary>
/// Kinds of social lists and menus; tab buttons are named by the number.
/// </summary>
public enum SocialType
{
    InviteFriendFighting,
    InviteTeamFighting,
    InviteAuto,
    TeamUser,
    TeamUserOnwer,
}
