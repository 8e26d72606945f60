using UnityEngine;

/// <summary>An item in a slot: its icon and count, and the item table's lookups.</summary>
public class Item : Obj<CMD_G_ItemData>
{
    /// <summary>The colour tags of the item qualities, white to orange.</summary>
    static readonly string[] QualityColors = { "[FFFFFF]", "[30FF00]", "[0068E9]", "[D501AB]", "[DD5402]" };

    public UISprite spIcon;
    public UILabel lbCount;

    public static G_ItemBase GetBase(int id)
    {
        G_ItemBase b = new G_ItemBase();
        ScriptInfo.GetItemBase(id, ref b);
        return b;
    }

    public static string ColorValue(ref G_ItemBase b)
    {
        return QualityColors[System.Math.Min(System.Math.Max(b.iQuality, 0), QualityColors.Length - 1)];
    }

    public static string ColorName(ref G_ItemBase b)
    {
        return ColorValue(ref b) + Converter.RealTrim(b.szName) + "[-]";
    }

    /// <summary>An empty item (id 0) shows nothing; a stack shows its count.</summary>
    public override void Init(CMD_G_ItemData d)
    {
        base.Init(d);
        spIcon.gameObject.SetActive(d.iID != 0);
        spIcon.spriteName = "it_" + GetBase(d.iID).iIcon;
        lbCount.text = d.iCount > 1 ? d.iCount.ToString() : string.Empty;
    }

    /// <summary>Shows the item's name and description in a tip under parent, at anchor.</summary>
    public void ToolTip(GameObject parent, Transform anchor)
    {
        G_ItemBase b = GetBase(mData.iID);
        GameObject tip = AssetBundleLoader.AddChild("DynamicPrefabs/UIUnit/ItemTip", parent);
        tip.transform.position = anchor.position;
        tip.GetComponentInChildren<UILabel>().text = ColorName(ref b) + "\n" + Converter.RealTrim(b.szDesc);
    }
}
