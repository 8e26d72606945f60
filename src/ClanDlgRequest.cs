using UnityEngine;

/// <summary>
/// The clan dialog: 战队的入队申请.
/// </summary>
public class ClanDlgRequest : BaseDlg
{
    public static void Show(GameObject parent)
    {
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/UIUnit/ClanDlgRequest", null, null);
    }
}
