/// <summary>The game's cost formulas.</summary>
public static class ScriptMethod
{
    /// <summary>The gold cost of the drawNo-th draw of a wheel: the base, plus one step for each earlier draw.</summary>
    public static int G_GetTurntableDraw(int gold, int goldCF, int drawNo)
    {
        return gold + goldCF * (drawNo - 1);
    }
}
