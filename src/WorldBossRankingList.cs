/*
 * Create asks AssetBundleLoader for the row prefab and, once the loader passes back the object,
 * fills it with Init before handing it to func, so callers get the row only through func. Init
 * wraps every label in an NGUI colour tag closed by [-], using one colour for the player's own row
 * and another for the rest.
 */
using UnityEngine;

/// <summary>
/// One row of a boss damage ranking: rank, name, damage and share.
/// </summary>
public class WorldBossRankingList : MonoBehaviour
{
    public UILabel m_lbRanking;
    public UILabel m_lbName;
    public UILabel m_lbHurt;
    public UILabel m_lbPercent;

    public void Init(CMD_G_WorldBossUserInfo info, bool bMine)
    {
        string color = bMine ? "[30ff00]" : "[692A00]";
        m_lbRanking.text = color + info.iRanking + "[-]";
        m_lbName.text = color + ChatInput.BytesToString(info.cNickName) + "[-]";
        m_lbHurt.text = color + BossRankingInfo.HurtTxt(info.iHurtValue) + "[-]";
        // fHurtPercent is a fraction, so 0.1234 is shown as 12.34%, always with two decimals.
        m_lbPercent.text = color + (info.fHurtPercent * 100).ToString("0.00") + "%[-]";
    }

    public static void Create(GameObject parent, CMD_G_WorldBossUserInfo info, AssetBundleLoader.DelegateAdded func, bool bMine)
    {
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/UIUnit/WorldBossRankingList", null, (go) =>
        {
            go.GetComponent<WorldBossRankingList>().Init(info, bMine);
            if (func != null)
            {
                func(go);
            }
        });
    }
}
