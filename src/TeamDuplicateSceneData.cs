/// <summary>
/// A team-dungeon scene the player has opened, kept in TeamDuplicateData.mScenesInfo.
/// </summary>
public class TeamDuplicateSceneData
{
    public CMD_G_TeamDuplicateSceneInfo mSceneInfo;

    public TeamDuplicateSceneData(CMD_G_TeamDuplicateSceneInfo info)
    {
        mSceneInfo = info;
    }
}
