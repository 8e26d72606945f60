using UnityEngine;

/// <summary>
/// The clan dialog: 战队公告.
/// </summary>
public class ClanDlgAnnounce : BaseDlg
{
    public static void Show(GameObject parent)
    {
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/UIUnit/ClanDlgAnnounce", null, null);
    }
}
