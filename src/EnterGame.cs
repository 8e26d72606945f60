/// <summary>
/// Entering the game; bGuideInit is set once the guide is set up.
/// </summary>
public static class EnterGame
{
    public static bool bGuideInit;
}
