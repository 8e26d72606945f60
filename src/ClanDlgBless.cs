/*
 * Show loads the dialog prefab under a parent. In the loader's callback it stores the science ID,
 * hides the bless button in preview, wires that button to OnButtonBless and fills the labels.
 * UpdateDisplay reads the blessing definition and the clan's current grade fresh on every call, so
 * calling it again shows new values. OnButtonBless only sends the upgrade request; ClanNetMsg
 * stores the answer and refreshes the science windows.
 */
using UnityEngine;

/// <summary>
/// A personal blessing's detail: name, level and the contribution the next level costs, and the
/// button that blesses (hidden in preview).
/// </summary>
public class ClanDlgBless : BaseDlg
{
    public UILabel m_lbName;
    public UILabel m_lbLevel;
    public UILabel m_lbCost;
    public GameObject m_btBless;

    /// <summary>
    /// Set only by Show, so it stays 0 for an instance that was not created through Show.
    /// </summary>
    protected int mScienceID;

    public static void Show(GameObject parent, int scienceID, bool bPreview, string path = "DynamicPrefabs/UIUnit/ClanDlgBless")
    {
        AssetBundleLoader.AddChild(parent, path, null, (go) =>
        {
            ClanDlgBless dlg = go.GetComponent<ClanDlgBless>();
            dlg.mScienceID = scienceID;
            dlg.m_btBless.SetActive(!bPreview);
            GlobalMethod.RegistObjectMessage(dlg.m_btBless, go, "OnButtonBless");
            dlg.UpdateDisplay();
        });
    }

    public override void UpdateDisplay()
    {
        G_FightTeamBless bless = new G_FightTeamBless();
        FightTeamStructs.G_GetFightTeamBless(mScienceID, ref bless);
        // The grade comes from ClanScience using both the science ID and the blessing's
        // iAdditionType.
        int grade = ClanScience.GetGrade(mScienceID, bless.iAdditionType);
        m_lbName.text = UILabelEx.Get(ChatInput.BytesToString(bless.cName));
        m_lbLevel.text = "Lv." + grade + "/" + bless.iMaxGrade;
        // The next level's cost is iCost times the next level. For example, iCost 50 at grade 2
        // shows 150. At iMaxGrade the cost is replaced by the full-level text.
        m_lbCost.text = grade < bless.iMaxGrade ? UILabelEx.Format("消耗{0}贡献值", bless.iCost * (grade + 1)) : UILabelEx.Get("已满级");
    }

    void OnButtonBless()
    {
        CMD_G_FightTeamScienceUp cmd = new CMD_G_FightTeamScienceUp();
        // The request uses PlayerInfo.m_dwGameID as the user ID.
        cmd.dwUserID = PlayerInfo.m_dwGameID;
        cmd.iScienceID = mScienceID;
        ClanEventSender.Sender.SendClanMessage<CMD_G_FightTeamScienceUp>(cmd, CMD_GAME.SUB_G_FIGHTTEAM_SCIENCE_UP_GRADE);
    }
}
