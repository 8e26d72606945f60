using UnityEngine;
using Xunit;

public class ForgeTests
{
    // The UI root the windows open under, as the game's start creates it, and a logged-in player.
    static GameObject Roots()
    {
        Host.Reset();
        GameObject root = new GameObject("UI Root (2D)");
        GameObject win = new GameObject("PanelUI 1 Window");
        win.transform.parent = root.transform;
        PlayerData.MyData = new PlayerData();
        return win;
    }

    [Fact]
    public void SkillShowsTheIconOfItsTableRow()
    {
        GameObject win = Roots();
        Skill skill = AssetBundleLoader.AddChild(Skill.Prefab, win).GetComponent<Skill>();
        skill.Init(new CMD_G_SkillData { iID = 101 });
        Assert.Equal("sk_12", skill.spIcon.spriteName);
        Assert.Equal(new Vector3(62, 62, 1), skill.spIcon.transform.localScale);
        Assert.Equal(12, skill.getBase().iIcon);

        // A skill missing from the table shows the empty icon.
        skill.Init(new CMD_G_SkillData { iID = 999 });
        Assert.Equal("sk_0", skill.spIcon.spriteName);
    }

    [Fact]
    public void TalentNodesShowTheirStateAndTheSelectedOneInTheWindow()
    {
        Roots();
        PlayerData.MyData[4, 1] = new CMD_G_TalentData { iID = 1 };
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
