using UnityEngine;

/// <summary>
/// The clan dialog: 邀请玩家加入战队.
/// </summary>
public class ClanDlgInvite : BaseDlg
{
    public static void Show(GameObject parent)
    {
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/UIUnit/ClanDlgInvite", null, null);
    }
}
