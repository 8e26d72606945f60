/*
 * Base for forge windows. It fills the inherited pnChip panel with pooled item slots for package
 * items of the given type IDs, arranges them in pages of two columns by four rows, and returns the
 * slots to the pool on destroy. Exiting asks for confirmation while reset equipment data is
 * pending, and on confirm sends the forge confirmation before closing.
 */
using System;
using UnityEngine;

public class ForgeWnd : MasterWnd
{
    private const int slotCols = 2;
    private const int slotRows = 4;

    public UIPanel pnChip;

    protected UISwitchablePanel switchablePanel;
    /// <summary>
    /// Slots keyed by item iIndex; the count gives the layout position of the next slot.
    /// </summary>
    protected XMap<int, object> dictItemEntry = new XMap<int, object>();

	// Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    protected override void OnDestroy()
    {
        foreach (ItemSlot slot in dictItemEntry.Values)
        {
            slot.DestroyPooled();
        }
        base.OnDestroy();
    }

    /// <summary>
    /// Appends a pooled slot for the item at the next free layout index.
    /// </summary>
    protected void InsertSiftItem(CMD_G_ItemData data)
    {
        int idx = dictItemEntry.Count;

        ItemSlot slot = ItemSlot.CreatePooled<ItemEntrySlot>(pnChip.gameObject, AssetBundleLoader.GetPrefab("DynamicPrefabs/UIUnit/ItemEntrySlot"), data);
        slot.name = data.iIndex.ToString();
        slot.bActivate = true;
        AsignSlot(slot, idx);

        dictItemEntry.Add(data.iIndex, slot);
    }

    /// <summary>
    /// Pages of 8 slots (2 columns by 4 rows) sit side by side, each page 380 units wide. Example:
    /// idx 5 lands on page 0 at x = 10 + 185 = 195, y = -2 * 86 = -172; idx 9 starts page 1 at x =
    /// 10 + 380 + 185 = 575, y = 0.
    /// </summary>
    protected virtual void AsignSlot(ItemSlot slot, int idx)
    {
        float entryMarginX = 10;
        float entryMarginY = 10;
        float entryDeltaX = 10;
        int pageIndex = idx / 8;
        float pageDeltaX = entryMarginX + (175f + entryDeltaX) * slotCols;
        float pageDynamicX = pageIndex * pageDeltaX;
        slot.transform.localPosition =
            new Vector3(
                entryMarginX + pageDynamicX + (idx % slotCols) * (175f + entryDeltaX),
                -(idx % 8 / slotCols) * (76f + entryMarginY),
                0
            );
    }

    /// <summary>
    /// Items are grouped by the order of TIDs: all matches for the first type ID, then the second,
    /// and so on.
    /// </summary>
    protected virtual void InitEquipments(params int[] TIDs)
    {
        switchablePanel = pnChip.gameObject.GetComponent<UISwitchablePanel>();

        XMap<long, ValueType> dict = PlayerData.MyData.GetDict(DATATYPE.PACKAGE);

        for (int i = 0; i < TIDs.Length; ++i)
        {
            foreach(CMD_G_ItemData item in dict.Values)
            {
                G_ItemBase itemBase = new G_ItemBase();
                ScriptInfo.GetItemBase(item.iID, ref itemBase);

                if (itemBase.iTID != TIDs[i])
                    continue;

                InsertSiftItem(item);
            }
        }

        switchablePanel.ResetPosition();
    }

    /// <summary>
    /// With reset equipment data present and a real button press, asks for confirmation and names
    /// ButtonExit as the callback; a null go skips the prompt.
    /// </summary>
    public override void OnButtonExit(GameObject go)
    {
        if (PlayerData.MyData.hasData(DATATYPE.EQUIP_RESET) && go)
        {
            MessageBox.Show(MessageBox.MB.CONFIRM, UILabelEx.Get("提醒&[FF0000]装备洗练的属性并没有替换，\\n若确定离开该窗口，\\n则该次装备的洗练并不保存！[-]"), gameObject, "ButtonExit");
        }
        else
        {
            base.OnButtonExit(go);
        }
    }

    /// <summary>
    /// Confirmed exit: sends the forge confirmation, then closes through the base handler with null
    /// so the prompt is not shown again.
    /// </summary>
    void ButtonExit()
    {
        MasterMessage.Send("SendForgeEquipConfirm", this.gameObject);
        base.OnButtonExit(null);
    }

}
