/// <summary>The town's view of the player's master record.</summary>
public static class TownMain
{
    public static CMD_G_MasterData GetMasterInfo()
    {
        return PlayerData.MyData.GetData<CMD_G_MasterData>();
    }

    public static CMD_G_MasterData MasterInfo
    {
        get { return GetMasterInfo(); }
    }

    public static string MasterName
    {
        get { return GetMasterInfo().cNickName; }
    }

    /// <summary>Adds count to the resource resId (1 gold, 2 diamond) of m.</summary>
    public static void SetDataByType(int resId, int count, ref CMD_G_MasterData m)
    {
        switch (resId)
        {
            case 1:
                m.iGold += count;
                break;
            case 2:
                m.iDiamond += count;
                break;
        }
    }
}
