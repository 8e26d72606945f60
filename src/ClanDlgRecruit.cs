using UnityEngine;

/// <summary>
/// The clan dialog: 发布战队招募.
/// </summary>
public class ClanDlgRecruit : BaseDlg
{
    public static void Show(GameObject parent)
    {
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/UIUnit/ClanDlgRecruit", null, null);
    }
}
