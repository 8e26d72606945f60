using System.Collections.Generic;

/// <summary>
/// The package window, and the lookups of the player's package.
/// </summary>
public class MasterItem : MasterWnd
{
    /// <summary>
    /// Adds every package stack of the item to result.
    /// </summary>
    public static void SearchItemData(int itemId, List<CMD_G_ItemData> result)
    {
        foreach (CMD_G_ItemData item in PlayerData.MyData.GetDict(DATATYPE.PACKAGE).Values)
        {
            if (item.iID == itemId)
                result.Add(item);
        }
    }

    /// <summary>
    /// How many of the item the package holds, all stacks together.
    /// </summary>
    public static int GetItemCount(int itemId)
    {
        List<CMD_G_ItemData> list = new List<CMD_G_ItemData>();
        SearchItemData(itemId, list);
        int count = 0;
        foreach (CMD_G_ItemData item in list)
            count += item.iCount;
        return count;
    }
}
