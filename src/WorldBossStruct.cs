/// <summary>The world boss tables.</summary>
public class WorldBossStruct
{
    public static int GetBossBase(int id, ref G_BossBase data)
    {
        return ScriptInfo.GetBossBase(id, ref data);
    }
}
