using UnityEngine;

/// <summary>
/// The icon and count of a resource (iType 1) or an item (iType 2). A width or height of 0 keeps
/// the prefab's icon size.
/// </summary>
public class PropItem : MonoBehaviour
{
    public static XMap<int, string> m_itemName = new XMap<int, string>()
    {
        { 1, "金币" },
        { 2, "钻石" },
    };

    public UISprite m_spIcon;
    public UILabel m_lbCount;

    public void SetInfoNew(G_NomalValue value, int iWidth, int iHeight, string strPrefix, bool bFlag = false)
    {
        m_spIcon.spriteName = (value.iType == 1 ? "res_" : "item_") + value.iID;
        if (iWidth > 0 && iHeight > 0)
            m_spIcon.transform.localScale = new Vector3(iWidth, iHeight, 1f);
        m_lbCount.text = strPrefix + value.iCount;
    }
}
