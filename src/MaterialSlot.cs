using System;
using UnityEngine;

/// <summary>
/// A material of the crafting window: its icon and "held/needed"; the mark shows once enough is
/// held.
/// </summary>
public class MaterialSlot : ItemSlot
{
    public GameObject goMark;
    public UILabel lbCount;

    /// <summary>
    /// d is the material and the count needed; an empty one (id 0) clears the slot.
    /// </summary>
    public override BaseObj AddObj(ValueType d, GameObject parent)
    {
        CMD_G_ItemData need = (CMD_G_ItemData)d;
        if (need.iID == 0)
        {
            RemoveObj(null);
            goMark.SetActive(false);
            lbCount.text = string.Empty;
            return null;
        }
        int held = MasterItem.GetItemCount(need.iID);
        goMark.SetActive(held >= need.iCount);
        lbCount.text = held + "/" + need.iCount;
        return base.AddObj(new CMD_G_ItemData { iID = need.iID }, parent);
    }
}
