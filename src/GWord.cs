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

    /// <summary>
    /// Resource names by resource id.
    /// </summary>
    public static Dictionary<int, string> dictResType = new Dictionary<int, string>()
    {
        { 1, "金币" },
        { 2, "钻石" },
        { 4, "粮食" },
        { 10, "战绩" },
        { 12, "文明度" },
    };
}
