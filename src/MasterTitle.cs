using System.Collections;
using UnityEngine;

/// <summary>
/// The title window: the titles in the player's list, green when held, blue when worn, grey when
/// run out. A click picks a title; the button puts it on or takes it off.
/// </summary>
public class MasterTitle : MasterWnd
{
    public UIGrid m_Grid;
    public GameObject m_btUse;
    public UILabel m_lbUse;

    public int m_CurrUseTitleId;
    public XMap<int, TitleItem> ItemMap = new XMap<int, TitleItem>();

    private int m_SelectTitleId;

    protected override IEnumerator InitDisplay()
    {
        NGUITools.AddWidgetCollider(m_btUse);
        GlobalMethod.RegistObjectMessage(m_btUse, gameObject, "OnClickUse");
        SetButtonEnable(TitleItem.TitleState.TITLE_INACTIVE);
        // The message that opened the window may still be changing the title list.
        yield return null;
        CMD_G_TitleList list = PlayerData.GlobalData.GetData<CMD_G_TitleList>((int)PQT_Data.Title);
        for (int i = 0; list.iTitle != null && i < list.iTitle.Length && list.iTitle[i] > 0; i++)
        {
            TitleItem item = AssetBundleLoader.AddChild("DynamicPrefabs/MasterTitle/TitleItem", m_Grid.gameObject).GetComponent<TitleItem>();
            item.m_iTitleID = list.iTitle[i];
            ItemMap[item.m_iTitleID] = item;
            NGUITools.AddWidgetCollider(item.gameObject);
            GlobalMethod.RegistObjectMessage(item.gameObject, gameObject, "OnClickTitle");

            G_MasterTitle title = new G_MasterTitle();
            ScriptInfo.G_GetMasterTitle(item.m_iTitleID, ref title);
            string[] colors = { "[4A4A4A]", "[0F6F04]", "[0068E9]" };
            item.lbTitleName.text = colors[(int)item.State] + ChatInput.BytesToString(title.cName) + "[-]";
            if (item.State == TitleItem.TitleState.TITLE_USED)
            {
                ChangeUseSprite(PlayerData.MyData.GetData<G_TitleData>((int)PQT_Data.Title, item.m_iTitleID));
            }
        }
        SortTitle();
        UpdateTitleItem();
    }

    private void OnClickTitle(GameObject go)
    {
        TitleItem item = go.GetComponent<TitleItem>();
        m_SelectTitleId = item.m_iTitleID;
        SetButtonEnable(item.State);
    }

    private void OnClickUse()
    {
        CMD_G_TitleUse use = new CMD_G_TitleUse();
        use.iTitleID = m_SelectTitleId;
        use.iType = ItemMap[m_SelectTitleId].State == TitleItem.TitleState.TITLE_USED ? 0 : 1;
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(use), CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_TITLE_USE);
    }

    /// <summary>
    /// The button for the picked title: take off when worn, put on when held, off when run out.
    /// </summary>
    public void SetButtonEnable(TitleItem.TitleState state)
    {
        m_lbUse.text = UILabelEx.Get(state == TitleItem.TitleState.TITLE_USED ? "卸下" : "佩戴");
        m_btUse.GetComponent<Collider>().enabled = state != TitleItem.TitleState.TITLE_INACTIVE;
    }

    /// <summary>
    /// Moves the worn mark to this title.
    /// </summary>
    public void ChangeUseSprite(G_TitleData data)
    {
        m_CurrUseTitleId = data.iTitleID;
        foreach (TitleItem item in ItemMap.Values)
        {
            item.spUse.gameObject.SetActive(item.m_iTitleID == data.iTitleID);
        }
    }

    /// <summary>
    /// Orders the list: worn first, then held, then run out; each group by id.
    /// </summary>
    public void SortTitle()
    {
        foreach (TitleItem item in ItemMap.Values)
        {
            item.name = (2 - (int)item.State) + "_" + item.m_iTitleID.ToString("D8");
        }
        m_Grid.sorted = true;
    }

    /// <summary>
    /// Lays the list out again, the worn mark only on a worn title.
    /// </summary>
    public void UpdateTitleItem()
    {
        foreach (TitleItem item in ItemMap.Values)
        {
            if (item.State != TitleItem.TitleState.TITLE_USED)
            {
                item.spUse.gameObject.SetActive(false);
            }
        }
        m_Grid.Reposition();
    }
}
