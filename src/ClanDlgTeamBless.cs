/// <summary>
/// A team blessing's detail: as ClanDlgBless, for the clan's level.
/// </summary>
public class ClanDlgTeamBless : ClanDlgBless
{
}
