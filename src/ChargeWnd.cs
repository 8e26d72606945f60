using System.Collections;
using UnityEngine;

/// <summary>
/// 充值窗口: one entry a charge product, with its price and diamonds; a click asks the game server
/// for the product's order, whose reply starts the channel's pay.
/// </summary>
public class ChargeWnd : MasterWnd
{
    public UIGrid m_grid;

    public static void Create()
    {
        Create("WndCharge");
    }

    protected override IEnumerator InitDisplay()
    {
        int[] ids = new int[32];
        int count = ScriptInfo.List("G_ChargeData", "iPID", ids);
        for (int i = 0; i < count; i++)
        {
            G_ChargeData data = new G_ChargeData();
            ScriptInfo.G_GetChargeData(ids[i], ref data);
            GameObject go = AssetBundleLoader.AddChild("DynamicPrefabs/UIUnit/ChargeEntry", m_grid.gameObject);
            go.name = ids[i].ToString();
            go.transform.Find("lbPrice").GetComponent<UILabel>().text = UILabelEx.Format("￥{0}", data.iRMB);
            go.transform.Find("lbDiamond").GetComponent<UILabel>().text = UILabelEx.Format("{0}+{1}钻石", data.iDiamond, data.iExtern);
            GlobalMethod.RegistObjectMessage(go, gameObject, "OnButtonCharge");
        }
        m_grid.Reposition();
        yield break;
    }

    void OnButtonCharge(GameObject go)
    {
        VIPNetMsg.SendCharge(int.Parse(go.name));
    }
}
