/*
 * Shows one row of this ranking with a highlighted power value, and offers a view or add-friend
 * popup menu. SetData records the user id used by both actions and fills any label that is
 * assigned. OnClick creates or toggles the shared UIFloatMenu and binds it to this row. Unlike the
 * other rows, OnSelectionChange compares the chosen item against the UILabelEx.Get form of each
 * label.
 */
using System;
using UnityEngine;

public class LBPowerItem : MonoBehaviour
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
        // The zero-based rank is shifted by one. Inputs 0 to 2 display as 1 to 3 with a badge, and
        // higher inputs hide it.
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
                        m_SpBadge.spriteName = "win_" +iRank ;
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
            // Fills the class record from the id. Its trimmed name is then passed through
            // UILabelEx.Get.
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

    void CheckPlayeInfo()
    {
        CMD_G_ViewUser info = new CMD_G_ViewUser();
        CMD_G_MasterData data = TownMain.GetMasterInfo();

        info.dwUserID = data.dwUserID;
        info.dwDstUserID = m_iUserId;

        // Sends the view-user request for this row's owner, then closes the menu.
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
            // A repeat click on the row that owns the open menu hides it. Every other click shows
            // the menu.
            if (UIFloatMenu.Instance.IsOpen && UIFloatMenu.Instance.target == gameObject)
            {
                UIFloatMenu.Instance.Hide();
            }
            else
            {
                UIFloatMenu.Instance.Show();
            }
        }

        // These lines run on each click, so the shared menu serves the row clicked last.
        UIFloatMenu.Instance.onSelectionChange = OnSelectionChange;
        UIFloatMenu.Instance.target = gameObject;

            //对自己或已经是好友: 隐藏“加为好友”
        UIFloatMenu.Instance.EnableItem("加为好友", (m_iUserId !=PlayerInfo.m_dwGameID) && !SocialData.IsFriend(m_iUserId));
    }


    void OnSelectionChange(string item)
    {
        // The item must equal the UILabelEx.Get result for the label, not the raw string that was
        // passed to Create.
        if (UILabelEx.Get("查看").Equals(item))
        {
            this.CheckPlayeInfo();

        }
        else if (UILabelEx.Get("加为好友").Equals(item))
        {
            // The nickname label text, including its color tags, is sent with the friend request.
            SocialData.SendAddFriend(m_iUserId, m_lbNickName.text);
        }

    }

}
