using System.Collections;
using UnityEngine;

/// <summary>
/// The talent window: each child of pnTalent is the spot of a talent node, named by its talent id;
/// the selected talent is shown with its name and state.
/// </summary>
public class MasterTalent : MasterWnd
{
    const string TalentPath = "DynamicPrefabs/UIUnit/Talent";

    public UIPanel pnTalent;
    public UILabel lbTalent;

    protected override IEnumerator InitDisplay()
    {
        for (int i = 0; i < pnTalent.transform.childCount; ++i)
        {
            Transform spot = pnTalent.transform.GetChild(i);
            Talent talent = AssetBundleLoader.AddChild(TalentPath, spot.gameObject).GetComponent<Talent>();
            talent.ID = int.Parse(spot.name);
            talent.Refresh();
        }
        yield break;
    }

    public override void ShowItemTip(object obj)
    {
        Talent talent = obj as Talent;
        if (talent)
            lbTalent.text = Talent.GetNameByID(talent.ID) + "\n" + talent.lbState.text;
    }
}
