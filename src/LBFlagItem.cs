/*
 * Shows one row of this ranking with nickname, level, class, a highlighted power value and team
 * name, and offers a popup menu with only view and add-friend entries. SetData stores the row's
 * user id, and both menu actions read it later. OnClick shares the single UIFloatMenu with every
 * other row: it creates the menu on first use, otherwise toggles it, and then hooks the menu's
 * callback to this row.
 */
using System;
using UnityEngine;

public class LBFlagItem : MonoBehaviour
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
        // The server rank is zero-based. Input 0 becomes 1 and gets the "win_1" badge, and
        // anything from 3 up hides the badge.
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
            m_lbNickName.text = "[412100]" + szNickName + "[-]";
        }

        if( null != m_lbLevel )
        {
            m_lbLevel.text = "[412100]" + iLevel + "[-]";
        }

        if( null != m_lbClass )
        {
            G_ClassStatus szClass = new G_ClassStatus();
            // Looks up the class record by id and shows its trimmed name through UILabelEx.Get.
            ScriptInfo.GetClassStatus(iClass, ref szClass);
            m_lbClass.text = "[412100]" + UILabelEx.Get(Converter.RealTrim(ref szClass.strName)) + "[-]";
        }

        if( null != m_lbPower )
        {
            m_lbPower.text = "[ffe326]" + iPower + "[-]";
        }

        if( null != m_lbTeamName )
        {
            m_lbTeamName.text = "[412100]" + szTeamName + "[-]";
        }
    }

    /// <summary>
    /// Requests the row owner's details on the view-user subcommand, then closes the menu.
    /// </summary>
    void CheckPlayeInfo()
    {
        CMD_G_ViewUser info = new CMD_G_ViewUser();
        CMD_G_MasterData data = TownMain.GetMasterInfo();

        info.dwUserID = data.dwUserID;
        info.dwDstUserID = m_iUserId;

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
            // A repeat click on the row that owns the open menu hides it. Otherwise the menu is
            // shown and then retargeted below.
            if (UIFloatMenu.Instance.IsOpen && UIFloatMenu.Instance.target == gameObject)
            {
                UIFloatMenu.Instance.Hide();
            }
            else
            {
                UIFloatMenu.Instance.Show();
            }
        }

        // The callback and target are reassigned on each click, so selections go to the last row
        // clicked.
        UIFloatMenu.Instance.onSelectionChange = OnSelectionChange;
        UIFloatMenu.Instance.target = gameObject;

            //对自己或已经是好友: 隐藏“加为好友”
        UIFloatMenu.Instance.EnableItem("加为好友", (m_iUserId !=PlayerInfo.m_dwGameID) && !SocialData.IsFriend(m_iUserId));
    }


    void OnSelectionChange(string item)
    {
        switch (item)
        {
            case "查看":
                this.CheckPlayeInfo();
                break;
            case "加为好友":
                // The nickname label text is sent as it is, including the color tags added in
                // SetData.
                SocialData.SendAddFriend(m_iUserId, m_lbNickName.text);
                break;
        }
    }
    
}
