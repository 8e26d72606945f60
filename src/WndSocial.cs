using System.Collections.Generic;

/// <summary>
/// The social window's list helpers.
/// </summary>
public static class WndSocial
{
    /// <summary>
    /// The ids (boxed uint) ordered by their names, as in Chinese phonebook order.
    /// </summary>
    public static List<System.ValueType> SortPinYin(XMap<uint, object> idToName)
    {
        List<uint> ids = new List<uint>(idToName.Keys);
        System.StringComparer comparer = System.StringComparer.Create(new System.Globalization.CultureInfo("zh-CN"), false);
        ids.Sort((a, b) => comparer.Compare((string)idToName[a], (string)idToName[b]));
        return ids.ConvertAll<System.ValueType>(id => id);
    }
}
