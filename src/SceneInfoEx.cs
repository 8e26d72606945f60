/// <summary>
/// The player's result on one stage and difficulty.
/// </summary>
public class SceneInfoEx
{
    public CMD_G_SceneInfo sceneInfo;
}
