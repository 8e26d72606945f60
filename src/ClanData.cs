/// <summary>
/// The clan's data, stored like PlayerData: MyData is the player's own clan, GlobalData the
/// clan lists (invitations and the like).
/// </summary>
public class ClanData : PlayerData
{
    public static new ClanData MyData = new ClanData();
    public static new ClanData GlobalData = new ClanData();
}
