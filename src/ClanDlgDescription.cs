using UnityEngine;

/// <summary>
/// The clan dialog: 战队祝福说明.
/// </summary>
public class ClanDlgDescription : BaseDlg
{
    public static void Show(GameObject parent)
    {
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/UIUnit/ClanDlgDescription", null, null);
    }
}
