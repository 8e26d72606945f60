/*
 * Shows one row of this ranking with a highlighted plunder count, and attaches a reward slot when
 * the rank has a reward. SetData stores the user id, formats the labels and looks up the reward by
 * ranking type and one-based rank. The slot is built asynchronously, and its callback marks the
 * local player's own row once the reward has been collected. OnClick and OnSelectionChange give
 * the same view and add-friend menu that the other rows use.
 */
using System;
using UnityEngine;

public class LBPlunderItem : MonoBehaviour
{
    uint m_iUserId;		//用户Id

    public UISprite m_SpBadge;
    public ArtDigits m_adRank;
    public UILabel m_lbNickName;
    public UILabel m_lbLevel;
    public UILabel m_lbClass;
    public UILabel m_lbPlunder;
    public UILabel m_lbTeamName;

    public void SetData(uint iUserId, int iRank, string szNickName, int iLevel, int iClass, int iPlunderNum, string szTeamName)
    {
        // Rank becomes one-based here, and the reward lookup further down uses this incremented
        // value.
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
                        m_SpBadge.spriteName = "win_" + iRank ;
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
            ScriptInfo.GetClassStatus(iClass, ref szClass);
            // Here the trimmed class name is shown directly, without passing through
            // UILabelEx.Get.
            m_lbClass.text = "[412100]" + Converter.RealTrim(ref szClass.strName) + "[-]";
        }

        if( null != m_lbPlunder )
        {
            m_lbPlunder.text = "[ffe326]" + iPlunderNum + "[-]";
        }

        if( null != m_lbTeamName )
        {
            m_lbTeamName.text = "[412100]" + szTeamName + "[-]";
        }
        #region 奖励

        G_TopReward rewardData = new G_TopReward();
        // Uses the plunder ranking type and the one-based rank. A count of zero or less means no
        // reward slot is created for this row.
        var rewardCount = ScriptInfo.G_GetTopReward((int)ENUM_RANKING_LIST_TYPE.PLUNDER, iRank, ref rewardData);
        if (rewardCount > 0)
        {
            G_ItemBase itemBase = new G_ItemBase();
            ScriptInfo.GetItemBase(rewardData.iRewardID, ref itemBase);
            //Item  显示

            LeaderboardItemSlot.Create( gameObject, 0,rewardData.iRewardID,0,(slot)=>
                {
                    LeaderboardItemSlot lbItemSlot = slot.GetComponent<LeaderboardItemSlot>();

                    // The slot is initialized with the ranking type and this row's user id before
                    // it is placed and scaled inside the row.
                    lbItemSlot.Init((int)ENUM_RANKING_LIST_TYPE.PLUNDER,m_iUserId);
                    slot.transform.localPosition = new Vector3(296, -1, -5);
                    slot.transform.localScale = new Vector3(0.65f, 0.6f, 1);
                    // The cast expects the stored ranking entry under this key to be a
                    // CMD_G_RankingListStatus.
                    CMD_G_RankingListStatus rankStruct = (CMD_G_RankingListStatus)PlayerData.MyData[(int)CMD_GAME.MAIN_G_TOP_ENV, (int)ENUM_RANKING_LIST_TYPE.PLUNDER];

                    // The icon is swapped only on the local player's own row, when the stored
                    // status is for the plunder list and its reward state is GOT_AWARD.
                    if (m_iUserId == TownMain.GetMasterInfo().dwUserID &&rankStruct .iType ==ENUM_RANKING_LIST_TYPE.PLUNDER && rankStruct.iRewardStaus == (byte)ENUM_RANKING_LIST_AWARD_STAUS.GOT_AWARD&&
                        lbItemSlot != null)
                    {
                        Item itemUi = lbItemSlot.gameObject.GetComponentInChildren<Item>();
                        Transform iconTrans = itemUi.gameObject.transform.FindChild("Icon");
                        // If the slot's item has no child named "Icon", the sprite is left
                        // unchanged.
                        if (iconTrans != null)
                        {
                            iconTrans.GetComponent<UISprite>().spriteName = "gd_436";
                        }
                    }
                } );
        }
        #endregion
    }

    void CheckPlayeInfo()
    {
        CMD_G_ViewUser info = new CMD_G_ViewUser();
        CMD_G_MasterData data = TownMain.GetMasterInfo();

        info.dwUserID = data.dwUserID;
        info.dwDstUserID = m_iUserId;

        // Asks for the row owner's details using the local player's id as sender, then closes the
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
            // Hides the menu when this row already owns it and it is open. Otherwise the menu is
            // shown.
            if (UIFloatMenu.Instance.IsOpen && UIFloatMenu.Instance.target == gameObject)
            {
                UIFloatMenu.Instance.Hide();
            }
            else
            {
                UIFloatMenu.Instance.Show();
            }
        }

        // Binding on every click makes selections act on the most recently clicked row.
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
                // The friend request sends the label text, so it includes the color tags.
                SocialData.SendAddFriend(m_iUserId, m_lbNickName.text);
                break;
        }
    }
}
