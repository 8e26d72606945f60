/*
 * Shows one row of this ranking, where the level column is highlighted, and offers a view or
 * add-friend popup menu. Every text value, numbers included, passes through UILabelEx.Get before
 * it is wrapped in color tags. SetData records the row's user id, which the menu actions use.
 * OnClick creates the shared UIFloatMenu on first use, otherwise toggles it, and then binds the
 * callback and target to this row.
 */
using System;
using UnityEngine;

public class LBLevelItem : MonoBehaviour
{
    uint m_iUserId;		//用户Id

    public UISprite m_SpBadge;
    public ArtDigits m_adRank;
    public UILabel m_lbNickName;
    public UILabel m_lbLevel;
    public UILabel m_lbClass;
    public UILabel m_lbPower;
    public UILabel m_lbTeamName;

    public void SetData(uint iUserId, int iRank, string szNickName, int iLevel, int iClass, int iPower, string szTeamName)
    {
        // The rank arrives zero-based. After this increment, 0, 1 and 2 display as 1 to 3 with
        // badges "win_1" to "win_3", and higher ranks hide the badge.
        ++iRank;
        m_iUserId = iUserId;

        if( null != m_adRank )
        {
            m_adRank.SetValueEffect(iRank, ArtDigits.EAlign.Middle, ArtDigits.EEffect.None);
            if (m_SpBadge != null)
            {
                switch (iRank)
                {
                    case 1:
                    case 2:
                    case 3:
                        m_SpBadge.gameObject.SetActive(true);
                        m_SpBadge.spriteName = "win_" + iRank;
                        break;
                    default:
                        m_SpBadge.gameObject.SetActive(false);
                        break;
                }
            }
        }

        if( null != m_lbNickName )
        {
            m_lbNickName.text = "[412100]" + UILabelEx.Get(szNickName) + "[-]";
        }

        if( null != m_lbLevel )
        {
            // The level is turned into a string first so that it can pass through UILabelEx.Get
            // like the text fields.
            m_lbLevel.text = "[ffe326]" + UILabelEx.Get(iLevel.ToString()) + "[-]";
        }

        if( null != m_lbClass )
        {
            G_ClassStatus szClass = new G_ClassStatus();
            ScriptInfo.GetClassStatus(iClass, ref szClass);
            m_lbClass.text = "[412100]" + UILabelEx.Get(Converter.RealTrim(ref szClass.strName)) + "[-]";
        }

        if( null != m_lbPower )
        {
            m_lbPower.text = "[412100]" + UILabelEx.Get(iPower.ToString()) + "[-]";
        }

        if( null != m_lbTeamName )
        {
            m_lbTeamName.text = "[412100]" + UILabelEx.Get(szTeamName) + "[-]";
        }
    }

    void CheckPlayeInfo()
    {
        CMD_G_ViewUser info = new CMD_G_ViewUser();
        CMD_G_MasterData data = TownMain.GetMasterInfo();

        info.dwUserID = data.dwUserID;
        info.dwDstUserID = m_iUserId;

        // Pairs the local player's id with the row's id in a view-user request, then closes the
        // menu.
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(info), CMD_GAME.MAIN_G_TOP_ENV, CMD_GAME.SUB_G_TOP_VIEW_USER);

        UIFloatMenu.Close();
    }

    void OnClick()
    {
        //创建菜单项
        if (!UIFloatMenu.Instance)
        {
            AssetBundleLoader.LoadAtlas("Atlas/UI/UICommon", null, (atlas, sp) =>
            {
                UIFloatMenu.Create(Unit.goTemp, atlas, "win_tangkuang", "bt_lv");
                UIFloatMenu.Instance.Create(m_lbNickName.font, 25, "查看", "加为好友");
            });
        }
        else
        {
            // The menu is hidden only when it is open and owned by this row. Any other state shows
            // it.
            if (UIFloatMenu.Instance.IsOpen && UIFloatMenu.Instance.target == gameObject)
            {
                UIFloatMenu.Instance.Hide();
            }
            else
            {
                UIFloatMenu.Instance.Show();
            }
        }

        // Rebinding on every click keeps the single shared menu tied to the row that was clicked
        // last.
        UIFloatMenu.Instance.onSelectionChange = OnSelectionChange;
        UIFloatMenu.Instance.target = gameObject;

            //对自己或已经是好友: 隐藏“加为好友”
        UIFloatMenu.Instance.EnableItem("加为好友", (m_iUserId != PlayerInfo.m_dwGameID) && !SocialData.IsFriend(m_iUserId));
    }


    void OnSelectionChange(string item)
    {
        switch (item)
        {
            case "查看":
                this.CheckPlayeInfo();
                break;
            case "加为好友":
                // Sends the nickname label's current text, so the color tags set in SetData go
                // with it.
                SocialData.SendAddFriend(m_iUserId, m_lbNickName.text);
                break;
        }
    }
}
