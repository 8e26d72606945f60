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

    /// <summary>
    /// Enchant names by enchant type.
    /// </summary>
    public static Dictionary<int, string> dictEnchantType = new Dictionary<int, string>()
    {
        { 1, "武器" },
        { 2, "护甲" },
        { 3, "饰品" },
    };

    /// <summary>
    /// Names of the enchant positions, first position first.
    /// </summary>
    public static List<string> liEnchantIdx = new List<string>() { "一号位", "二号位", "三号位" };
}
