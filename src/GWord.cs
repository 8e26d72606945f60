using System.Collections.Generic;

/// <summary>
/// Names of the game's kinds of things, by id.
/// </summary>
public static class GWord
{
    /// <summary>
    /// Attribute names by attribute type.
    /// </summary>
    public static Dictionary<int, string> dictAttrType = new Dictionary<int, string>()
    {
        { 1, "攻击" },
        { 2, "生命" },
        { 3, "防御" },
        { 4, "暴击" },
    };
}
