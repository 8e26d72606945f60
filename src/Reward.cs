/*
 * Drives a treasure chest for the current world scene's star rewards. rewordID looks up the next
 * unclaimed reward. CheckReword, run whenever the static isUpdate flag is raised, shows star
 * progress and enables the chest once the current stars reach the reward's score. A click sends a
 * claim request for that reward. Star values are halved for display.
 */
using UnityEngine;

public class Reward : MonoBehaviour {

	public UILabel labelStar;
	public UISprite sprite;
	public UILabel labelReward;
	public UILabel labelTips;
	public BoxCollider boxCollider;
	// 奖励状态
	public enum RewardState
	{
		// 奖励不够领
		REWARD_NOT_ENOUGH = 0,
		// 奖励足够了
		REWARD_ENOUGH = 1,
		// 奖励已经领取
		REWARD_RECEIVE = 2
	}

	/// <summary>
	/// A static flag, consumed and cleared by the next Reward that runs Update.
	/// </summary>
	public static bool isUpdate = false;
	private Transform Rotate;
	private Transform rotate1;
	private Transform rotate2;

	/// <summary>
	/// Gets  奖励ID
	/// </summary>
	public int rewordID
	{
		get
		{
			// With a stored index of 2, this looks up reward 4 and returns 3. Later lookups use
			// rewordID + 1, which again gives 4. If no such reward exists, it returns -1.
			int iCurWorldSceneID = DuplicateData.mRewardInfo[DuplicateWorldMap.entryWorldSceneID];
			G_WorldSceneReward info = new G_WorldSceneReward();
			if(ScriptInfo.GetWorldSceneReward(DuplicateWorldMap.entryWorldSceneID + 1, iCurWorldSceneID + 2, ref info) > 0)
			{
				return iCurWorldSceneID + 1;
			}
			else
			{
				return -1;
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		// The "Child" object holds the spinning glow and starts hidden.
		Rotate = transform.Find("Child");
		rotate1 = Rotate.Find("rotate1");
		Rotate.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(isUpdate)
		{
			isUpdate = false;
			CheckReword();
		}
		if(Rotate.gameObject.activeSelf)
		{
			// rotate1 spins 5 degrees per frame while the glow is shown.
			rotate1.Rotate(0,0,5);
		}
	}
	
	/// <summary>
	/// 更改宝箱状态
	/// </summary>
	public int CheckReword()
	{
		// rewordID repeats its table lookup on every read.
		labelTips.gameObject.SetActive(rewordID < 0 ? true : false);
		if(rewordID < 0)
		{
			// When no reward is left, the goal is shown as "--". The later lookup with ID 0 is
			// then expected to fail.
			labelStar.text = (DuplicateScenario.starNumCur / 2).ToString() +"/" +"--";
		}
		G_WorldSceneReward info = new G_WorldSceneReward();
		if(ScriptInfo.GetWorldSceneReward(DuplicateWorldMap.entryWorldSceneID + 1, rewordID + 1, ref info) <= 0)
		{
			sprite.spriteName = "icon_baoxiang2";
			sprite.color = new Color(1,1,1);
			boxCollider.enabled = false;
			Rotate.gameObject.SetActive(false);

			return -1;
		}

		// Example: 7 current stars and a score of 10 display as "3/5". The comparison below uses
		// the raw, unhalved values.
		labelStar.text = (DuplicateScenario.starNumCur / 2).ToString()+"/"+(info.iScore / 2).ToString() ;
		if(info.iScore <= DuplicateScenario.starNumCur)
		{
			sprite.spriteName = "icon_baoxiang1";
			sprite.color = new Color(1,1,1);
			boxCollider.enabled = true;
			Rotate.gameObject.SetActive(true);
		}
		else
		{
			sprite.spriteName = "icon_baoxiang2";
			sprite.color = new Color(1, 1, 1);
			boxCollider.enabled = false;
			Rotate.gameObject.SetActive(false);
		}
		
		return rewordID;
	}

	void OnClick() {
		CMD_G_GetReward info = new CMD_G_GetReward();
		info.dwUserID = PlayerInfo.m_dwGameID;
		info.iWorldSceneID = DuplicateWorldMap.entryWorldSceneID;
		// The claim sends the stored world scene index, not the one-based ID used in the lookups.
		info.iRewardID = rewordID;
		byte[] data = Converter.Struct2Bytes<CMD_G_GetReward>(info);
		HandleGameNetMessage.SendNetData (data,CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUB_G_GET_REWARD);
	}

	/// <summary>
	/// 奖励显示
	/// </summary>
	void RewardTxt()
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		G_WorldSceneReward info = new G_WorldSceneReward();
		ScriptInfo.GetWorldSceneReward(DuplicateWorldMap.entryWorldSceneID + 1, rewordID + 1, ref info);
		//首次领取奖励描述，拿数据库数据
		if(PlayerData.GlobalData.hasData(PlayerData.DYN_VALUE.VT_REWARD, info.iActiveRewardID))
		{
			CMD_G_ActiveRewardUpdate rewardInfo = PlayerData.GlobalData.GetData<CMD_G_ActiveRewardUpdate>(PlayerData.DYN_VALUE.VT_REWARD, info.iActiveRewardID);
			for(int i = 0; i < rewardInfo.aResID.Length; i++)
			{
				if(rewardInfo.aResID[i] != 0)
				{
					// Only the first slot has no leading newline. Zero IDs are skipped, so if slot
					// 0 is empty the text starts with a blank line.
					if(i == 0)
						sb.Append(GWord.dictResType[rewardInfo.aResID[i]] + 
						          " +" + Mathf.Abs(rewardInfo.aResNum[i]));
					else
						sb.Append("\n" + GWord.dictResType[rewardInfo.aResID[i]] + 
						          " +" + Mathf.Abs(rewardInfo.aResNum[i]));
				}
			}
			for(int i = 0; i < rewardInfo.aItemID.Length; i++)
			{
				if(rewardInfo.aItemID[i] != 0)
				{
					G_ItemBase itemBase = Item.GetBase(rewardInfo.aItemID[i]);
					// Item lines add a localised "\n道具 +" prefix, the item name, "x" and the
					// absolute count.
					sb.Append(UILabelEx.Get("\\n道具 +") + 
					          UILabelEx.Get(Converter.Bytes2String(itemBase.szName))).Append('x').Append(Mathf.Abs(rewardInfo.aItemNum[i]));
				}
			}
		}
		//非首次领取奖励描述，拿脚本数据
		else
		{
			G_CostRewardGroup costReward = FightTeamStructs.GetCostRewardGroup(info.iCommonRewardID);
			for(int i = 0; i < costReward.res.Length; i++)
			{
				if(costReward.res[i].iID != 0)
				{
					if(i == 0)
						sb.Append(GWord.dictResType[costReward.res[i].iID] + 
						          " +" + Mathf.Abs(costReward.res[i].iNum));
					else
						sb.Append("\n" + GWord.dictResType[costReward.res[i].iID] + 
						          " +" + Mathf.Abs(costReward.res[i].iNum));
				}
			}
			for(int i = 0; i < costReward.item.Length; i++)
			{
				if(costReward.item[i].iID != 0)
				{
					G_ItemBase itemBase = Item.GetBase(costReward.item[i].iID);
					sb.Append(UILabelEx.Get("\\n道具 +") + 
					          UILabelEx.Get(Converter.Bytes2String(itemBase.szName))).Append('x').Append(Mathf.Abs(costReward.item[i].iNum));
				}
			}
		}
		labelReward.text = sb.ToString();
		// The label is made fully opaque once its text is set.
		labelReward.alpha = 1;
	}
}
