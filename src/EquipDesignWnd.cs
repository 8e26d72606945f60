/*
 * Crafting window that lists the craftable blueprint and rune items in the player's package and
 * shows the recipe of the selected one. UpdateDisplay loads the entry prefab and then rebuilds
 * both lists in updateDisplay. That rebuild reuses entry objects by position, hides the extras,
 * sorts the rest and re-checks the current selection. ShowItemTip, given an entry, fills the
 * material slots, the target slot and the gold cost, and stores the entry in mEntry.
 * OnButtonDesign then sends that item to the server as a use-item request, and a later
 * UpdateDisplay carrying the crafted item plays the success effect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EquipDesignWnd : ForgeWnd
{
    /// <summary>
    /// Scroll panel that parents the equipment blueprint entries; rune-type entries go under the
    /// inherited pnChip instead.
    /// </summary>
    public UIPanel pnDesion;
    /// <summary>
    /// ShowItemTip indexes this array by the recipe's material position, so its length bounds how
    /// many materials a recipe can show.
    /// </summary>
    public MaterialSlot[] slotMaterials;
    public ItemSlot slotTarget;
    public UIImageButton btnDesign;
    public IconValue ivGold;
    /// <summary>
    /// Item ID to select automatically when the window opens; 0 means none.
    /// </summary>
    public int AutoSelected;

    /// <summary>
    /// Currently selected entry, or null; set in ShowItemTip and cleared in ClearDesign.
    /// </summary>
    private DesignEntry mEntry;
    /// <summary>
    /// Entry pools reused by index across rebuilds; entries beyond the current item count are
    /// hidden, not destroyed.
    /// </summary>
    private List<DesignEntry> listDesign = new List<DesignEntry>();
    private List<DesignEntry> listChip = new List<DesignEntry>();
    private UICheckbox[] eqTypes;

    public DesignEntry Selected
    {
        get { return mEntry; }
    }

    void Awake()
    {
        WindowName.text = "合成";
        // Routes clicks on the design button to OnButtonDesign.
        GlobalMethod.RegistObjectMessage(btnDesign.gameObject, gameObject, "OnButtonDesign", UIButtonMessage.Trigger.OnClick);
    }

    void Start()
    {
        CheckSmithyFunc();

        foreach (MaterialSlot slotM in slotMaterials)
        {
            slotM.goMark.SetActive(false);
            slotM.lbCount.text = string.Empty;
        }

        // Starts grey because nothing is selected yet; ShowItemTip switches to the active skin on
        // the first selection.
        GlobalMethod.SetImageButtonSkin(btnDesign, "bt_hui", "bt_hui", "bt_hui");

        ivGold.Init(GuideLack.ELackType.ELT_RES, 1, 0, string.Empty);
    }

    void Update()
    {

    }

    /// <summary>
    /// Waits one frame and rebuilds the lists. If AutoSelected is set, it then looks for a matching
    /// entry in the blueprint list first and the rune list second, and sends it OnClick as if the
    /// player had tapped it.
    /// </summary>
    protected override IEnumerator InitDisplay()
    {
        yield return 1;

        // 重置合成项
        UpdateDisplay(null);

        if (AutoSelected != 0)
        {
            DesignEntry entry = null;
            foreach (DesignEntry d in listDesign)
            {
                if (d.getData().iID == AutoSelected)
                {
                    entry = d;
                    break;
                }
            }
            if (!entry)
            {
                foreach (DesignEntry d in listChip)
                {
                    if (d.getData().iID == AutoSelected)
                    {
                        entry = d;
                        break;
                    }
                }
            }
            if (entry)
            {
                entry.SendMessage("OnClick");
            }
        }
    }

    /// <summary>
    /// Crafts by using the selected item: the entry must pass CheckDesignable, then package items
    /// with its ID are looked up and the first match is sent. With nothing selected, a toast is
    /// shown instead.
    /// </summary>
    void OnButtonDesign()
    {
        if (mEntry != null)
        {
            if (!mEntry.CheckDesignable())
                return;

            List<CMD_G_ItemData> list = new List<CMD_G_ItemData>();
            MasterItem.SearchItemData(mEntry.getData().iID, list);

            MasterMessage.Send("SendUseItem", list[0]);
        }
        else
        {
            Toast.Show(UILabelEx.Get("请选择一个合成图纸或者符文"), null, "DynamicPrefabs/UIToast/Toast");
        }
    }

    /// <summary>
    /// Returns the window to the no-selection state: empties the material and target slots, zeroes
    /// the gold cost, greys the button and unpresses whichever entry DesignEntry.goPressed holds.
    /// </summary>
    void ClearDesign()
    {
        mEntry = null;

        foreach (MaterialSlot mm in slotMaterials)
        {
            mm.AddObj(default(CMD_G_ItemData), null);
        }

        slotTarget.RemoveObj(null);

        ivGold.Init(0, string.Empty);

        GlobalMethod.SetImageButtonSkin(btnDesign, "bt_hui", "bt_hui", "bt_hui");

        if (DesignEntry.goPressed)
            DesignEntry.goPressed.Toggle(false, string.Empty);
    }

    /// <summary>
    /// Single column with 75 units between rows, so idx 3 sits at y = -225.
    /// </summary>
    protected override void AsignSlot(ItemSlot slot, int idx)
    {
        slot.transform.localPosition = new Vector3(0, -75 * idx, 0);
    }

    /// <summary>
    /// Lays out the first nEquip blueprint entries and the first nChip rune entries in two separate
    /// columns. Entries with nTarget &gt; 0 come before those with 0, keeping list order within
    /// each group. Example: nTarget values 0, 2, 0, 1 put entries 1, 3, 0, 2 on rows 0 to 3, each
    /// row DesignEntry.Size.y lower.
    /// </summary>
    void SortEntries(int nEquip, int nChip)
    {
        int index = 0;

        for (int i = 0; i < nEquip; ++i)
        {
            if (listDesign[i].nTarget > 0)
            {
                listDesign[i].cachedTransform.localPosition = new Vector3(0, -DesignEntry.Size.y * index++, 0);
            }
        }
        for (int i = 0; i < nEquip; ++i)
        {
            if (listDesign[i].nTarget == 0)
            {
                listDesign[i].cachedTransform.localPosition = new Vector3(0, -DesignEntry.Size.y * index++, 0);
            }
        }

        // The rune column restarts at the top of its own panel.
        index = 0;

        for (int i = 0; i < nChip; ++i)
        {
            if (listChip[i].nTarget > 0)
            {
                listChip[i].cachedTransform.localPosition = new Vector3(0, -DesignEntry.Size.y * index++, 0);
            }
        }
        for (int i = 0; i < nChip; ++i)
        {
            if (listChip[i].nTarget == 0)
            {
                listChip[i].cachedTransform.localPosition = new Vector3(0, -DesignEntry.Size.y * index++, 0);
            }
        }
    }

    /// <summary>
    /// Rebuilds both lists from the package. It keeps only items whose class is 0 or matches the
    /// player's occupation and whose level does not exceed the player's grade. Each item ID appears
    /// once, even if several stacks exist.
    /// </summary>
    void updateDisplay()
    {
        // Keeps the selected entry's name, which is its item ID, so the check after the loop can
        // tell whether the reused object still shows the same item.
        string keeper = mEntry ? mEntry.name : string.Empty;

        XMap<long, ValueType> dictItem = PlayerData.MyData.GetDict(DATATYPE.PACKAGE);

        int indexDesign = 0;
        int indexChip = 0;

        // Item IDs already listed, so that duplicate stacks make only one entry.
        List<int> liVisited = new List<int>();

        CMD_G_MasterData masterInfo = TownMain.GetMasterInfo();

        foreach (CMD_G_ItemData data in dictItem.Values)
        {
            G_ItemBase equipBase = Item.GetBase(data.iID);
            if (equipBase.iClass != 0 && equipBase.iClass != masterInfo.iOccupation)
                continue;
            if (equipBase.iLevel > masterInfo.iGrade)
                continue;

            if (liVisited.Contains(data.iID))
                continue;

            liVisited.Add(data.iID);

            // Equipment types become blueprint entries; the rune types in the next branch go to
            // the chip list.
            if (equipBase.iTID == (int)EItemTypeID.ITI_EQUIP || equipBase.iTID == (int)EItemTypeID.ITI_EQUIP_GREEN)
            {
                DesignEntry design = null;

                // Reuses the next pooled entry if there is one; otherwise it creates one under the
                // panel and lets it drag that panel.
                if (indexDesign < listDesign.Count)
                {
                    design = listDesign[indexDesign];
                    design.gameObject.SetActive(true);
                }
                else
                {
                    GameObject go = AssetBundleLoader.AddChild("DynamicPrefabs/UIUnit/DesignEntry", pnDesion.gameObject);
                    design = go.GetComponent<DesignEntry>();
                    design.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = pnDesion.GetComponent<UIDraggablePanel>();
                    listDesign.Add(design);
                }
                // Entries are named by item ID; the selection check after the loop compares
                // against this name.
                design.name = data.iID.ToString();
                design.Init(PlayerData.MyData, data);

                ++indexDesign;
            }
            else if (equipBase.iTID == (int)EItemTypeID.ITI_RUNE || equipBase.iTID == (int)EItemTypeID.ITI_RESIST
                || equipBase.iTID == (int)EItemTypeID.ITI_PARTNER_RUNE)
            {
                G_ItemChip chipData = new G_ItemChip();
                int ret = ScriptInfo.G_GetItemChip(equipBase.iID, ref chipData);
                // Rune items without chip recipe data are skipped and take no slot.
                if (ret == 0)
                    continue;

                DesignEntry chip = null;

                if (indexChip < listChip.Count)
                {
                    chip = listChip[indexChip];
                    chip.gameObject.SetActive(true);
                }
                else
                {
                    GameObject go = AssetBundleLoader.AddChild("DynamicPrefabs/UIUnit/DesignEntry", pnChip.gameObject);
                    chip = go.GetComponent<DesignEntry>();
                    chip.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = pnChip.GetComponent<UIDraggablePanel>();
                    listChip.Add(chip);
                }
                chip.name = data.iID.ToString();
                chip.Init(PlayerData.MyData, data);

                ++indexChip;
            }
        }

        // Hides pooled entries left over from a longer previous list.
        for (int i = indexDesign; i < listDesign.Count; ++i)
        {
            listDesign[i].gameObject.SetActive(false);
        }

        for (int i = indexChip; i < listChip.Count; ++i)
        {
            listChip[i].gameObject.SetActive(false);
        }

        SortEntries(indexDesign, indexChip);

        pnDesion.GetComponent<UIDraggablePanel>().ResetPosition();

        pnChip.GetComponent<UIDraggablePanel>().ResetPosition();

        // Entries are reused by position, so the selected object may now show another item or be
        // hidden. Its recipe is refreshed only if it is active with the same ID; otherwise the
        // selection is cleared.
        if (mEntry)
        {
            if (mEntry.gameObject.activeSelf && mEntry.name == keeper)
            {
                ShowItemTip(mEntry);
            }
            else
            {
                ClearDesign();
            }
        }
    }

    /// <summary>
    /// Plays the success effect when the incoming item matches the current target item. It then
    /// reloads the entry prefab and rebuilds the lists once the prefab is available; a null
    /// argument only rebuilds.
    /// </summary>
    public override void UpdateDisplay(object obj)
    {
        if (obj is CMD_G_ItemData)
        {
            CMD_G_ItemData data = (CMD_G_ItemData)obj;

            if (slotTarget.Obj)
            {
                if (slotTarget.Obj.Data.iID == data.iID)
                {
                    PlayAnimation();
                }
            }
        }

        AssetBundleLoader.DelegateAdded onAdded = delegate(GameObject go)
        {
            updateDisplay();
        };

        AssetBundleLoader.LoadPrefab("DynamicPrefabs/UIUnit/DesignEntry", onAdded);
    }

    /// <summary>
    /// Selects a DesignEntry and shows its recipe; any other argument is ignored. The button skin
    /// changes only when moving from no selection. If the item's base data is missing, the
    /// selection is cleared instead.
    /// </summary>
    public override void ShowItemTip(object obj)
    {
        if (obj is DesignEntry)
        {
            if (mEntry == null)
            {
                GlobalMethod.SetImageButtonSkin(btnDesign, "bt_lv", "bt_lv", "bt_cheng");
            }

            mEntry = obj as DesignEntry;

            CMD_G_ItemData data = new CMD_G_ItemData();

            CMD_G_ItemData src = mEntry.getData();
            int ItemID = src.iID;

            int cost = 0;

            G_ItemBase itemBase = new G_ItemBase();
            if (ScriptInfo.GetItemBase(ItemID, ref itemBase))
            {
                if (itemBase.iTID == (int)EItemTypeID.ITI_EQUIP || itemBase.iTID == (int)EItemTypeID.ITI_EQUIP_GREEN)
                {
                    G_ItemDesign itemDesign = new G_ItemDesign();
                    if (ScriptInfo.GetItemDesign(ItemID, ref itemDesign))
                    {
                        // Material i of the recipe goes to slot i.
                        for (int i = 0; i < itemDesign.materials.Length; ++i)
                        {
                            CMD_G_ItemData tmp = new CMD_G_ItemData
                            {
                                iID = itemDesign.materials[i].iMID,
                                iCount = itemDesign.materials[i].iCount
                            };
                            slotMaterials[i].AddObj(tmp, null);
                        }

                        data.iID = itemDesign.iItemID;
                        data.iCount = 1;

                        // Cost is kept negative for the icon display; the red check below compares
                        // its size with the gold held.
                        cost = -itemDesign.iCostGold;
                    }
                }
                else if (itemBase.iTID == (int)EItemTypeID.ITI_RUNE || itemBase.iTID == (int)EItemTypeID.ITI_RESIST
                    || itemBase.iTID == (int)EItemTypeID.ITI_PARTNER_RUNE)
                {
                    G_ItemChip chip = new G_ItemChip();
                    int ret = ScriptInfo.G_GetItemChip(ItemID, ref chip);
                    if (ret != 0)
                    {
                        // Rune recipes have a single material: the other slots get an empty item,
                        // then slot 0 gets the chip material.
                        CMD_G_ItemData material = new CMD_G_ItemData();

                        for (int i = 1; i < slotMaterials.Length; ++i)
                        {
                            slotMaterials[i].AddObj(material, null);
                        }

                        material.iID = chip.iID;
                        material.iCount = chip.iCount;
                        slotMaterials[0].AddObj(material, null);

                        data.iID = chip.iItemID;
                        data.iCount = 1;

                        cost = -chip.iCostGold;
                    }
                }

                // data stays an empty item with ID 0 when no recipe row was found for the item's
                // type.
                slotTarget.AddObj(data);

                ivGold.Init(GuideLack.ELackType.ELT_RES, 1, cost, string.Empty);
                // Red when the player cannot afford the cost. Example: iCostGold 500 gives cost
                // -500, and with 300 gold held, 500 > 300 turns the label red.
                ivGold.lbValue.color = -cost > TownMain.GetMasterInfo().iGold ? Color.red : NGUIMath.HexToColor(0xffffffff);
            }
            else
            {
                ClearDesign();
            }
        }
    }

    /// <summary>
    /// Success sound plus a one-off effect on the target slot.
    /// </summary>
    public void PlayAnimation()
    {
        AudioMain.PlaySoundAudio(AudioMain.AUDIO_NAME_STRENGTHEN_SUC, AudioMain.STYLE.New);
        GlobalMethod.CreateEffectAnimation(this.slotTarget.gameObject, "DynamicPrefabs/UIEffects/ui_5024", "5024_", true, 1, "_UniqueAnimation");
    }
}
