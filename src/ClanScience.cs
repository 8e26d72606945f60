using UnityEngine;

/// <summary>
/// One blessing of the blessings grid: its name and level. A click opens its detail.
/// </summary>
public class ClanScience : Unit
{
    public static Vector3 Size = new Vector3(150f, 150f, 0f);

    public UILabel lbName;
    public UILabel lbLevel;

    int mData;
    bool mPreview;
    public int Data { get { return mData; } }

    /// <summary>
    /// The level: personal blessings (types 1, 2) are the player's own, the others the clan's.
    /// </summary>
    public static int GetGrade(int scienceID, int additionType)
    {
        if (additionType <= 2)
        {
            return ClanData.MyData.GetData<NumberScience>((int)FightTeamDataType.Science, scienceID).iGrade;
        }
        return ClanData.MyData.GetData<CMD_G_TeamScience>((int)FightTeamDataType.TeamScience, scienceID).iGrade;
    }

    public void Init(int scienceID)
    {
        Show(scienceID, false);
    }

    /// <summary>
    /// For a player without a clan: the blessing at level 0.
    /// </summary>
    public void InitByPreview(int scienceID)
    {
        Show(scienceID, true);
    }

    void Show(int scienceID, bool preview)
    {
        mData = scienceID;
        mPreview = preview;
        G_FightTeamBless bless = new G_FightTeamBless();
        FightTeamStructs.G_GetFightTeamBless(scienceID, ref bless);
        lbName.text = UILabelEx.Get(ChatInput.BytesToString(bless.cName));
        lbLevel.text = "Lv." + (preview ? 0 : GetGrade(scienceID, bless.iAdditionType)) + "/" + bless.iMaxGrade;
    }

    void OnClick()
    {
        G_FightTeamBless bless = new G_FightTeamBless();
        FightTeamStructs.G_GetFightTeamBless(mData, ref bless);
        GameObject panel = CreateSubPanel(NGUITools.FindInParents<MasterWnd>(gameObject).gameObject);
        ClanDlgBless.Show(panel, mData, mPreview, bless.iAdditionType <= 2 ? "DynamicPrefabs/UIUnit/ClanDlgBless" : "DynamicPrefabs/UIUnit/ClanDlgTeamBless");
    }
}
