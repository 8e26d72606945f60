using System;
using UnityEngine;

/// <summary>
/// A row of the crafting window: a blueprint or fragment stack the player holds, and how many
/// results the held materials make now.
/// </summary>
public class DesignEntry : Unit
{
    public static readonly Vector2 Size = new Vector2(280, 75);

    /// <summary>
    /// Kept apart from Unit's, so pressing a row releases only another row.
    /// </summary>
    static Unit mPressed;

    public ItemSlot slotItem;
    public UILabel lbName;

    /// <summary>
    /// How many results the held materials make now.
    /// </summary>
    public int nTarget;

    CMD_G_ItemData mData;
    int mCost;

    public static new Unit goPressed
    {
        get { return mPressed; }
        protected set { mPressed = value; }
    }

    public override Unit GetPressed
    {
        get { return goPressed; }
        protected set { goPressed = value; }
    }

    public CMD_G_ItemData getData()
    {
        return mData;
    }

    /// <summary>
    /// A blueprint makes its design's item from the design's materials; a fragment makes its item
    /// from iCount of itself.
    /// </summary>
    public void Init(PlayerData owner, CMD_G_ItemData item)
    {
        mData = item;
        G_ItemBase itemBase = Item.GetBase(item.iID);
        lbName.text = Item.ColorName(ref itemBase);
        slotItem.AddObj(item);

        nTarget = 0;
        mCost = 0;
        G_ItemDesign design = new G_ItemDesign();
        G_ItemChip chip = new G_ItemChip();
        if (ScriptInfo.GetItemDesign(item.iID, ref design))
        {
            nTarget = MasterItem.GetItemCount(item.iID);
            foreach (G_ItemDesign.Material m in design.materials)
            {
                if (m.iMID != 0)
                    nTarget = Math.Min(nTarget, MasterItem.GetItemCount(m.iMID) / m.iCount);
            }
            mCost = design.iCostGold;
        }
        else if (ScriptInfo.G_GetItemChip(item.iID, ref chip) != 0)
        {
            nTarget = MasterItem.GetItemCount(chip.iID) / chip.iCount;
            mCost = chip.iCostGold;
        }
    }

    /// <summary>
    /// Tells the player what is missing when the materials or the gold do not suffice.
    /// </summary>
    public bool CheckDesignable()
    {
        if (nTarget <= 0)
        {
            Toast.Show(UILabelEx.Get("材料不足"), null, Toast.PATH);
            return false;
        }
        if (mCost > TownMain.GetMasterInfo().iGold)
        {
            Toast.Show(UILabelEx.Get("金币不足"), null, Toast.PATH);
            return false;
        }
        return true;
    }

    void OnClick()
    {
        Toggle(true, string.Empty);
        MasterWnd.Wnd.ShowItemTip(this);
    }
}
