/*
 * Shows one ranking row and runs the popup menu that opens when the row is clicked. SetData must
 * run first, because it stores the row's user id in m_iUserId, and the view, add-friend and
 * challenge actions all read that id. OnClick builds or toggles the shared UIFloatMenu and routes
 * its selection to OnSelectionChange, which dispatches on the label text. The static Challenge
 * overload holds the cooldown and diamond checks and needs no row instance.
 */
using System;
using UnityEngine;

public class LBChainItem : MonoBehaviour
{
    uint m_iUserId;		//用户Id

    public UISprite m_SpBadge;
    public ArtDigits m_adRank;
    public UILabel m_lbChain;
    public UILabel m_lbClass;
    public UILabel m_lbLevel;
    public UILabel m_lbNickName;
    public UILabel m_lbPower;
    public GameObject m_btCheck;

    public void SetData(uint iUserId, int iRank, int iChain, int iClass, int iLevel, string szNickName, int iPower )
    {
        // The incoming rank is zero-based. After this increment, 0 shows as 1 with the "win_1"
        // badge, and 3 becomes 4, which hides the badge.
        ++iRank;
        m_iUserId = iUserId;

        if( null != m_adRank )
        {
            m_adRank.SetValueEffect(iRank, ArtDigits.EAlign.Middle, ArtDigits.EEffect.None);
            // The badge is only updated when the rank digits exist, so a row without m_adRank
            // leaves its badge as it was.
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
        if (null != m_lbChain)
        {
            m_lbChain.text = "[ffe326]" + iChain + "[-]";
        }

        if ( null != m_lbClass )
        {
            G_ClassStatus szClass = new G_ClassStatus();
            // Fills the class record by reference from the class id. Its name is then trimmed and
            // passed through UILabelEx.Get before display.
            ScriptInfo.GetClassStatus(iClass, ref szClass);
            m_lbClass.text = "[412100]" + UILabelEx.Get(Converter.RealTrim(ref szClass.strName)) + "[-]";            
        }

        if( null != m_lbLevel )
        {
            m_lbLevel.text = "[412100]" + iLevel + "[-]";
        }

        if( null != m_lbNickName )
        {
            m_lbNickName.text = "[412100]" + szNickName + "[-]";
        }

        if( null != m_lbPower )
        {
            m_lbPower.text = "[412100]" + iPower + "[-]";
        }

        if (null != m_btCheck)
        {
            CMD_G_MasterData hero = TownMain.GetMasterInfo();
            //等级小于14级的时候隐藏查看按钮
            int iLv = hero.iGrade ;
            // Uses the local player's grade, not the row's. OnClick uses the same threshold of 14
            // to leave out the challenge entry, so the two should change together.
            if(iLv < 14)
            {
                m_btCheck.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sends a view-user request that pairs the local player's id with this row's id, then closes
    /// the menu.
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

    void Challenge()
    {
        CMD_G_MasterData data = TownMain.GetMasterInfo();
        if (m_iUserId == data.dwUserID)
        {
            Toast.Show(UILabelEx.Get("对不起，您不能够挑战自己。"), null, "DynamicPrefabs/UIToast/Toast");
            return;
        }

        Challenge(m_iUserId);
    }


    /// <summary>
    /// Closes the menu before any check, so the menu stays closed even when a check rejects the
    /// challenge.
    /// </summary>
    public static void Challenge( uint userId,int diamond=0)
    {
        UIFloatMenu.Close();

        CMD_G_CooldownData data = PlayerData.MyData.GetData<CMD_G_CooldownData>((byte)CMD_GAME.MAIN_G_COOLDOWN, (long)ENUM_COOLDOWN.TOP_CHALLENGE_CLEARCD);
        // With leftTime 1000 and a current total of 940 seconds, timeLeft is 60, so the challenge
        // is refused and the toast shows the remaining time.
        long timeLeft = data.leftTime - GlobalMethod.CalcTotalSeconds(DateTime.Now);
        if (timeLeft > 0 )
        {
            Toast.Show(UILabelEx.Get(GSTR.dictTopChallengErrorTxt[ENUM_TopChallenge.TOPCHALLENGE_TIME]) + GlobalMethod.GetLeftTime(data.leftTime), null, "DynamicPrefabs/UIToast/Toast");
            return;
        }
        //如果点了立即挑战检查钻石足够不够
        CMD_G_MasterData masterData = TownMain.GetMasterInfo();
        // The diamond value is added to the balance and the sum must not go below zero. Passing
        // -50 while holding 30 gives -20 and opens the lack-of-diamonds box.
        if (diamond + masterData.iDiamond<0)
        {
            MessageBox.ShosLackDiamond(UILabelEx.Get("钻石不足"));
            return;
        }
        CMD_G_TOPCHALLENGE sendMsg = new CMD_G_TOPCHALLENGE
        {
            dwUserID = PlayerData.MyData.GetData<CMD_G_MasterData>().dwUserID,
            dwDstUserID = userId,
            iDiamond = diamond
        };
        HandleGameNetMessage.SendNetData(StructTool.BytesFromStruct(sendMsg), CMD_GAME.MAIN_G_TOP_ENV, CMD_GAME.SUB_G_TOP_CHALLENGE);

    }

    void OnClick()
    {
        //创建菜单项
        if (!UIFloatMenu.Instance)
        {
            // The menu is built inside the atlas-load callback. The challenge entry is added only
            // when the local player's grade is at least 14.
            AssetBundleLoader.LoadAtlas("Atlas/UI/UICommon", null, (atlas, sp) =>
            {
                UIFloatMenu.Create(Unit.goTemp, atlas, "win_tangkuang", "bt_lv");
                CMD_G_MasterData data = TownMain.GetMasterInfo();
                if (data.iGrade < 14)
                {
                    UIFloatMenu.Instance.Create(m_lbNickName.font, 25, "查看", "加为好友");
                }
                else
                {
                    UIFloatMenu.Instance.Create(m_lbNickName.font, 25, "查看", "加为好友", "挑战");
                }
            });
        }
        else
        {
            // A click on the row that owns the open menu hides it. A click on any other row shows
            // the menu, and the lines below retarget it to this row.
            if (UIFloatMenu.Instance.IsOpen && UIFloatMenu.Instance.target == gameObject)
            {
                UIFloatMenu.Instance.Hide();
            }
            else
            {
                UIFloatMenu.Instance.Show();
            }
        }

        // These lines run on every click, so the shared menu always reports to the row clicked
        // last.
        UIFloatMenu.Instance.onSelectionChange = OnSelectionChange;
        UIFloatMenu.Instance.target = gameObject;

        //对自己或已经是好友: 隐藏“加为好友”
        UIFloatMenu.Instance.EnableItem("加为好友", (m_iUserId !=PlayerInfo.m_dwGameID) && !SocialData.IsFriend(m_iUserId));
        UIFloatMenu.Instance.EnableItem("挑战", !(m_iUserId == PlayerInfo.m_dwGameID));
    }


    void OnSelectionChange(string item)
    {
        // Matching uses the raw label strings passed to Create, so a new entry needs identical
        // text in both places.
        switch (item)
        {
            case "查看":
                this.CheckPlayeInfo();
                break;
            case "加为好友":
                // The name sent is the nickname label as SetData formatted it, with its color tags
                // included.
                SocialData.SendAddFriend(m_iUserId, m_lbNickName.text);
                break;
            case "挑战":
                this.Challenge();
                break;
        }

    }
    //领取奖励
    void OnClickGetReward()
    {
        if (m_iUserId == TownMain.GetMasterInfo().dwUserID)
        {   //这里不再处理，排行版领奖在打开的时候处理
        }
    }
}
