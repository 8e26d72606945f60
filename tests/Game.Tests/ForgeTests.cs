/*
 * Tests the forging windows against a test server that sends items into the player's package. The
 * crafting window lists the blueprints for the player's class and the fragments, shows material
 * counts and gold cost for the chosen one, and sends a use-item request only when both suffice.
 * Other tests cover the forge list's paging and exit prompt, buff and skill slots, and talent
 * nodes. TestForgeWnd reaches ForgeWnd.InitEquipments from a public method so a test can fill the
 * forge list directly.
 */
using System.Linq;
using Servers;
using UnityEngine;
using Xunit;

public class TestForgeWnd : ForgeWnd
{
    public void Show(params int[] tids)
    {
        // Fills the forge list through ForgeWnd.InitEquipments with the given ids.
        InitEquipments(tids);
    }
}

public class ForgeTests : TestSetup
{
    public ForgeTests() : base(typeof(ItemNetMsg), typeof(MasterMessage)) { }

    // The player enters: a level-10 warrior with this much gold.
    void Master(int gold)
    {
        // Grade 10 is enough to open the smithy, whereas the grade-4 test below is refused.
        Enter(m_Server, new CMD_G_MasterData { iOccupation = 1, iGrade = 10, iGold = gold });
    }

    static EquipDesignWnd OpenDesign()
    {
        MasterWnd.Create("EquipDesignWnd");
        // Two frames let the window build its lists before they are read.
        Host.RunFrames(2);
        return (EquipDesignWnd)MasterWnd.Wnd;
    }

    [Fact]
    public void CraftingListsTheDesignsShowsTheChosenOneAndSendsIt()
    {
        Master(1000);
        // The arguments are triples of package index, item id and count. That gives blueprint 3001
        // at 0, three 4001 at 1, one 4002 at 2, twelve 5001 at 3 and blueprint 3002 at 4.
        Items(m_Server, 0, 3001, 1, 1, 4001, 3, 2, 4002, 1, 3, 5001, 12, 4, 3002, 1);
        EquipDesignWnd wnd = OpenDesign();
        Assert.Equal("合成", wnd.WindowName.text);
        DesignEntry design = wnd.pnDesion.transform.Find("3001").GetComponent<DesignEntry>();
        // Blueprint 3001 is listed in pnDesion with nTarget 0, and fragment 5001 in pnChip with
        // nTarget 1.
        Assert.Equal(0, design.nTarget);
        Assert.Equal(1, wnd.pnChip.transform.Find("5001").GetComponent<DesignEntry>().nTarget);
        // Another class's blueprint is not listed.
        Assert.Null(wnd.pnDesion.transform.Find("3002"));

        // With nothing selected, the craft button only shows a toast.
        UICamera.Click(wnd.btnDesign.gameObject);
        Assert.Equal("请选择一个合成图纸或者符文", LastToast());

        UICamera.Click(design.gameObject);
        Assert.Equal("win_huangtiao", design.Back.spriteName);
        // Blueprint 3001 needs 3 of 4001 and all 3 are held, so that slot is marked. It needs 2 of
        // 4002 with 1 held, so that slot is not marked, and the third slot is unused.
        Assert.Equal("3/3", wnd.slotMaterials[0].lbCount.text);
        Assert.True(wnd.slotMaterials[0].goMark.activeSelf);
        Assert.Equal("1/2", wnd.slotMaterials[1].lbCount.text);
        Assert.False(wnd.slotMaterials[1].goMark.activeSelf);
        Assert.Equal(string.Empty, wnd.slotMaterials[2].lbCount.text);
        Assert.Equal(1001, wnd.slotTarget.Obj.Data.iID);
        Assert.Contains("500", wnd.ivGold.lbValue.text);
        Assert.Equal("bt_lv", wnd.btnDesign.normalSprite);

        // Short of wood: refused with a note.
        UICamera.Click(wnd.btnDesign.gameObject);
        Assert.Equal("材料不足", LastToast());

        // The second wood arrives from the server.
        Items(m_Server, 2, 4002, 2);
        // Index 2 now holds 2 of 4002, and the open window recounts without being reopened.
        Assert.Equal("2/2", wnd.slotMaterials[1].lbCount.text);
        UICamera.Click(wnd.btnDesign.gameObject);
        Frame f = m_Server.WaitFor((uint)CMD_GAME.MAIN_G_MASTER_EVENT_CITY, (uint)CMD_GAME.SUB_G_USE_ITEM);
        // The request carries the blueprint's package entry: index 0, id 3001, count 1.
        Assert.Equal(Converter.Struct2Bytes(new CMD_G_ItemData { iIndex = 0, iID = 3001, iCount = 1 }), f.Payload);
        // The refused craft sent nothing.
        Assert.Single(m_Server.Received, r => r.Sub == (uint)CMD_GAME.SUB_G_USE_ITEM);

        // The server used up the blueprint and materials and gave the sword: the success effect
        // plays and the emptied selection is cleared.
        Items(m_Server, 5, 1001, 1, 0, 3001, 0, 1, 4001, 0, 2, 4002, 0);
        Assert.Equal(1, PlayerData.MyData.GetData<CMD_G_ItemData>(DATATYPE.PACKAGE, 5).iCount);
        Assert.False(PlayerData.MyData.hasData(DATATYPE.PACKAGE, 0));
        Assert.NotNull(wnd.slotTarget.transform.Find("_UniqueAnimation"));
        Assert.Null(wnd.Selected);
        Assert.Equal("bt_hui", wnd.btnDesign.normalSprite);
        Assert.Equal(string.Empty, wnd.slotMaterials[0].lbCount.text);
    }

    [Fact]
    public void CraftingWithTooLittleGoldIsRefusedAndTheCostTurnsRed()
    {
        Master(50);
        Items(m_Server, 3, 5001, 12);
        EquipDesignWnd wnd = OpenDesign();

        UICamera.Click(wnd.pnChip.transform.Find("5001").gameObject);
        // A fragment needs only itself.
        Assert.Equal("12/10", wnd.slotMaterials[0].lbCount.text);
        Assert.Equal(string.Empty, wnd.slotMaterials[1].lbCount.text);
        Assert.Equal(5101, wnd.slotTarget.Obj.Data.iID);
        // 50 gold is below the cost, so the cost label turns red and the craft is refused with a
        // toast.
        Assert.Equal(Color.red, wnd.ivGold.lbValue.color);
        UICamera.Click(wnd.btnDesign.gameObject);
        Assert.Equal("金币不足", LastToast());
    }

    [Fact]
    public void SmithyClosesBeforeItsGrade()
    {
        Enter(m_Server, new CMD_G_MasterData { iGrade = 4 });
        EquipDesignWnd wnd = OpenDesign();
        // Below the smithy's grade, opening leaves no window open.
        Assert.Null(MasterWnd.Wnd);
        Assert.Equal("铁匠铺尚未开启", LastToast());
    }

    [Fact]
    public void ForgeItemPagesAndExitAskingWhileAReforgeIsPending()
    {
        Master(0);
        // Builds triples for indices 0 to 9, with sword 1001 everywhere except item 2001 at index
        // 9. Only nine entries appear for Show(1), so the item at index 9 is left out.
        Items(m_Server, Enumerable.Range(0, 10).SelectMany(i => new[] { i, i == 9 ? 2001 : 1001, 1 }).ToArray());
        MasterWnd.Create("TestForgeWnd");
        TestForgeWnd wnd = (TestForgeWnd)MasterWnd.Wnd;
        // pnChip gets a UISwitchablePanel before it is filled, and the positions checked below
        // follow the paged layout.
        wnd.pnChip.gameObject.AddComponent<UISwitchablePanel>();
        wnd.Show(1);
        // Nine swords: the ninth starts the second page of 2 x 4.
        Assert.Equal(9, wnd.pnChip.GetComponentsInChildren<ItemEntrySlot>().Length);
        // Slots sit 195 apart across and 86 down. Index 3 is column 1 of row 1, at (195, -86), and
        // index 8 opens page two at x 390.
        Assert.Equal(new Vector3(390, 0, 0), wnd.pnChip.transform.Find("8").localPosition);
        Assert.Equal(new Vector3(195, -86, 0), wnd.pnChip.transform.Find("3").localPosition);

        // A pending entry under EQUIP_RESET makes exit ask first, and the window stays open until
        // OK is clicked.
        PlayerData.MyData[DATATYPE.EQUIP_RESET] = new CMD_G_ItemData { iID = 1001 };
        UICamera.Click(wnd.transform.Find("_Collider").gameObject);
        MessageBox box = m_Window.GetComponentInChildren<MessageBox>();
        Assert.Equal("提醒", box.lbTitle.text);
        Assert.Same(wnd, MasterWnd.Wnd);
        UICamera.Click(box.btnOK);
        // OK sends the forge confirm request and closes the window. After a second of frames the
        // Unity object is destroyed, which its == null comparison reports.
        Assert.NotNull(m_Server.WaitFor((uint)CMD_GAME.MAIN_G_MASTER_EVENT_CITY, (uint)CMD_GAME.SUB_G_FORGE_EQUIP_CONFIRM));
        Assert.Null(MasterWnd.Wnd);
        Host.RunFor(1f);
        Assert.True(wnd == null);
    }

    [Fact]
    public void PetBuffRowShowsTheBuffAndMarksADebuff()
    {
                PetBuffSlot slot = AssetBundleLoader.AddChild(PetBuffSlot.Prefab, m_Window).GetComponent<PetBuffSlot>();
        // Buff 2101 has no time, so it shows N/A. Its effect lowers attack, so the arrow shows
        // win_jiantou2.
        slot.AddObj(new CMD_G_BuffData { iID = 2101 }, null);
        Assert.Equal("N/A", slot.lbTime.text);
        Assert.Equal("攻击-5", slot.lbEffect.text);
        Assert.Equal("win_jiantou2", slot.spArrow.spriteName);
        Assert.Equal(2101, ((Buff)slot.Obj).Data.iID);
    }

    [Fact]
    public void SkillShowsTheIconOfItsTableRow()
    {
                Skill skill = AssetBundleLoader.AddChild(Skill.Prefab, m_Window).GetComponent<Skill>();
        skill.Init(new CMD_G_SkillData { iID = 101 });
        Assert.Equal("sk_12", skill.spIcon.spriteName);
        // The icon is scaled to 62 by 62.
        Assert.Equal(new Vector3(62, 62, 1), skill.spIcon.transform.localScale);
        Assert.Equal(12, skill.getBase().iIcon);

        // A skill missing from the table shows the empty icon.
        skill.Init(new CMD_G_SkillData { iID = 999 });
        Assert.Equal("sk_0", skill.spIcon.spriteName);
    }

    [Fact]
    public void TalentNodesShowTheirStateAndTheSelectedOneInTheWindow()
    {
        Master(0);
        // Talent 1 is sent as learned, and talents are stored in PlayerData under data type 4.
        m_Server.Send((uint)CMD_GAME.MAIN_G_SYNC_DATA, (uint)CMD_GAME.SUB_G_TALENT_INFO, Converter.Structs2Bytes(new[] { new CMD_G_TalentData { iID = 1 } }));
        RunUntil(() => PlayerData.MyData.hasData(4, 1));
        MasterWnd.Create("MasterTalent");
        MasterTalent wnd = (MasterTalent)MasterWnd.Wnd;
        Host.RunFrame();
        Talent learned = wnd.pnTalent.transform.Find("1").GetComponentInChildren<Talent>();
        Talent open = wnd.pnTalent.transform.Find("2").GetComponentInChildren<Talent>();
        Talent locked = wnd.pnTalent.transform.Find("3").GetComponentInChildren<Talent>();

        Assert.Equal(0, learned.Status);
        Assert.Equal("bt_qiannengqiu1", learned.GetComponentInChildren<UISprite>().spriteName);
        Assert.Equal("已激活", learned.lbState.text);
        // Talent 2 grants a skill, so it takes the skill-style sprites.
        Assert.Equal(1, open.Status);
        Assert.Equal("bt_qiannengqiu1_3", open.GetComponentInChildren<UISprite>().spriteName);
        Assert.Equal("可激活", open.lbState.text);
        Assert.Equal(2, locked.Status);
        Assert.Equal("未激活", locked.lbState.text);

        // Selecting talent 2 swaps in its selected sprite and writes its name and state to
        // lbTalent. Talent.SelectedID is static and shared by all nodes.
        UICamera.Click(open.gameObject);
        Assert.Equal("bt_qiannengqiu1_4", open.GetComponentInChildren<UISprite>().spriteName);
        Assert.Equal("狂暴\n可激活", wnd.lbTalent.text);
        Assert.Equal(2, Talent.SelectedID);

        // Selecting another talent gives the first its own look back.
        UICamera.Click(learned.gameObject);
        Assert.Equal("bt_qiannengqiu1_3", open.GetComponentInChildren<UISprite>().spriteName);
        Assert.Equal("bt_qiannengqiu2", learned.GetComponentInChildren<UISprite>().spriteName);
        Assert.Equal("勇猛\n已激活", wnd.lbTalent.text);
    }
}
