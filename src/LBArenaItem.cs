/*
 * Shows one arena leaderboard row and handles clicks on it. SetData fills the rank digits, a badge
 * for the top three and colour-tagged labels, and it keeps the user ID. Clicking opens the shared
 * UIFloatMenu and points it at this row. The menu's choices send a view request, a friend request
 * or an arena challenge.
 */
using System;
using UnityEngine;

public class LBArenaItem : MonoBehaviour
{
	public UISprite m_SpBadge;
	public ArtDigits m_adRank;
	public UILabel m_lbArena;
	public UILabel m_lbClass;
	public UILabel m_lbLevel;
	public UILabel m_lbNickName;
	public UILabel m_lbPower;
	public GameObject m_btCheck;

	/// <summary>
	/// The user this row stands for; SetData sets it, and every menu action uses it.
	/// </summary>
	private uint m_iUserId;

	/// <summary>
	/// iRank arrives zero-based and is shown one-based, so 0 becomes 1 and gets the "win_1" badge;
	/// rank 4 and up hide the badge. The badge is handled only when m_adRank is set. Labels use
	/// NGUI colour tags of the form "[rrggbb]text[-]".
	/// </summary>
	public void SetData(uint iUserId, int iRank, int iArena, int iClass, int iLevel, string szNickName, int iPower)
	{
		iRank++;
		this.m_iUserId = iUserId;
		if (null != this.m_adRank)
		{
			this.m_adRank.SetValueEffect(iRank, ArtDigits.EAlign.Middle, ArtDigits.EEffect.None);
			if (null != this.m_SpBadge)
			{
				switch (iRank)
				{
				case 1:
				case 2:
				case 3:
					this.m_SpBadge.gameObject.SetActive(true);
					this.m_SpBadge.spriteName = "win_" + iRank.ToString();
					break;
				default:
					this.m_SpBadge.gameObject.SetActive(false);
					break;
				}
			}
		}
		if (null != this.m_lbArena)
		{
			this.m_lbArena.text = "[ffeeac]" + iArena.ToString() + "[-]";
		}
		if (null != this.m_lbClass)
		{
			G_ClassStatus gClassStatus = default(G_ClassStatus);
			ScriptInfo.GetClassStatus(iClass, ref gClassStatus);
			this.m_lbClass.text = "[692a00]" + Converter.RealTrim(ref gClassStatus.strName) + "[-]";
		}
		if (null != this.m_lbLevel)
		{
			this.m_lbLevel.text = "[692a00]" + iLevel.ToString() + "[-]";
		}
		if (null != this.m_lbNickName)
		{
			this.m_lbNickName.text = "[692a00]" + szNickName + "[-]";
		}
		if (null != this.m_lbPower)
		{
			this.m_lbPower.text = "[692a00]" + iPower.ToString() + "[-]";
		}
		// m_btCheck is hidden for characters below grade 14, the same threshold at which the menu
		// drops its challenge item; nothing here shows it again.
		if (null != this.m_btCheck)
		{
			CMD_G_MasterData masterInfo = TownMain.GetMasterInfo();
			if (masterInfo.iGrade < 14)
			{
			    this.m_btCheck.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Asks the server for the target user's details, then closes the menu.
	/// </summary>
	private void CheckPlayeInfo()
	{
		CMD_G_ViewUser data = new CMD_G_ViewUser
		{
			dwUserID = TownMain.GetMasterInfo().dwUserID,
			dwDstUserID = this.m_iUserId
		};
		HandleGameNetMessage.SendNetData(Converter.Struct2Bytes<CMD_G_ViewUser>(data), CMD_GAME.MAIN_G_TOP_ENV, CMD_GAME.SUB_G_TOP_VIEW_USER);
		UIFloatMenu.Close();
	}

	private void Challenge()
	{
		//我的信息
		CMD_G_MasterData masterInfo = TownMain.GetMasterInfo();
		//要挑战的人与自己的id比较。
		if (this.m_iUserId == masterInfo.dwUserID)
		{
			Toast.Show(UILabelEx.Get("对不起，您不能够挑战自己。"), null, "DynamicPrefabs/UIToast/Toast");
			return;
		}
		LBArenaItem.Challenge(this.m_iUserId, 0);
	}

	/// <summary>
	/// Checks the challenge cooldown and the diamonds, then sends the challenge. leftTime is
	/// compared with the seconds from CalcTotalSeconds(DateTime.Now); for example, 1000 against 940
	/// leaves 60 and blocks the challenge with a toast. The diamond check fails only when diamond
	/// plus the balance is negative, so the default 0 passes for any non-negative balance.
	/// </summary>
	public static void Challenge(uint userId, int diamond = 0)
	{
		UIFloatMenu.Close();
		//须与服务器cooldown信息进行判断对比
		CMD_G_CooldownData data = PlayerData.MyData.GetData<CMD_G_CooldownData>((byte)CMD_GAME.MAIN_G_COOLDOWN, (long)ENUM_COOLDOWN.TOP_CHALLENGE_CLEARCD);
		long timeLeft = data.leftTime - GlobalMethod.CalcTotalSeconds(DateTime.Now);
		if (timeLeft > 0L)
		{
			Toast.Show(UILabelEx.Get(GSTR.dictPvpChallengeErrorTxt[ENUM_PvpChallenge.PVPCHALLENGE_TIME]) + GlobalMethod.GetLeftTime(data.leftTime), null, "DynamicPrefabs/UIToast/Toast");
			return;
		}
		CMD_G_MasterData masterInfo = TownMain.GetMasterInfo();
		if (diamond + masterInfo.iDiamond < 0)
		{
			MessageBox.ShosLackDiamond("钻石不足");
			return;
		}

		//合符规则，发送挑战请求
		CMD_G_TOP_PVP_CHALLENGE sendMsg = new CMD_G_TOP_PVP_CHALLENGE
		{
			dwUserID = PlayerData.MyData.GetData<CMD_G_MasterData>().dwUserID,
			dwDstUserID = userId,
			iDiamond = diamond
		};
		HandleGameNetMessage.SendNetData(StructTool.BytesFromStruct<CMD_G_TOP_PVP_CHALLENGE>(sendMsg), CMD_GAME.MAIN_G_TOP_ENV, CMD_GAME.SUB_G_TOP_ARENA_CHALLENGE);
	}

	/// <summary>
	/// The menu is one shared instance. The first click creates it, with the challenge item only at
	/// grade 14 or above. A click on the row the menu is open for hides it, and any other click
	/// shows it. The handler and target are then rebound to this row on every click.
	/// </summary>
	private void OnClick()
	{
		//没有点击过，为null
		if (UIFloatMenu.Instance == null)
		{
        	AssetBundleLoader.LoadAtlas("Atlas/UI/UICommon", null, delegate(UIAtlas atlas, UISprite sp)
			{
				UIFloatMenu.Create(Unit.goTemp, atlas, "win_tangkuang", "bt_lv");

				if (TownMain.GetMasterInfo().iGrade >= 14)
				{
					UIFloatMenu.Instance.Create(this.m_lbNickName.font, 25f, new string[]
					{
						"查看",
						"加为好友",
						"挑战"
					});
				}
				else
				{
					UIFloatMenu.Instance.Create(this.m_lbNickName.font, 25f, new string[]
					{
						"查看", 
						"加为好友"
					});
				}
			});
		}
		else if (UIFloatMenu.Instance.IsOpen && UIFloatMenu.Instance.target == base.gameObject)
		{
			UIFloatMenu.Instance.Hide();
		}
		else
		{
			UIFloatMenu.Instance.Show();
		}
		// The atlas load calls back before it returns, so on the first click the menu exists here.
		UIFloatMenu.Instance.onSelectionChange = new UIFloatMenu.OnSelectionChange(this.OnSelectionChange);
		UIFloatMenu.Instance.target = base.gameObject;

		// Friend requests are disabled for oneself and for existing friends; challenges are
		// disabled only for oneself.
		UIFloatMenu.Instance.EnableItem("加为好友", this.m_iUserId != PlayerInfo.m_dwGameID && !SocialData.IsFriend(this.m_iUserId));
		UIFloatMenu.Instance.EnableItem("挑战", this.m_iUserId != PlayerInfo.m_dwGameID);
	}

	/// <summary>
	/// Items are matched by the same label text the menu was built with.
	/// </summary>
	private void OnSelectionChange(string item)
	{
		if (item != null)
		{
			if (!(item == "查看"))
			{
                if (!(item == "加为好友"))
                {
                    if (item == "挑战")
				    {
					    this.Challenge();
				    }
                }
                else
                {
                    SocialData.SendAddFriend(this.m_iUserId, this.m_lbNickName.text);
                }
			}
			else
			{
				this.CheckPlayeInfo();
			}
		}
	}
	private void Start()
	{
	}
	private void Update()
	{
	}
}
