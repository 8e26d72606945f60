/*
 * Window for sweeping (repeatedly auto-clearing) the selected dungeon stage. The static mState
 * mirrors DuplicateData.mTrusteeship: 0 means ready to choose a count, 1 running, and 2 stopped.
 * InterfaceInit switches the panels for that state and is rerun from Update whenever the static
 * mIsUpdate flag is raised. The count is edited through the buttons or the input field and is then
 * sent as a raid request, or it leads to a stamina purchase prompt when it is more than stamina
 * allows. While a sweep is running, a clicked exit asks for confirmation before it sends a stop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class WndTrusteeship : MasterWnd
{
	private const string COLOR1 = "[FF9625]";

	private const string COLOR2 = "[DCAF81]";

	private const string COLOR3 = "[FFF6BB]";

	private string TIPS = "[FFFFFF]扫荡小提示[-]\\n1、请注意背包有足够的空间，拾取副本的奖励品。\\n2、扫荡不需要在线";

	public UILabel mLabelName;

	public GameObject mButtonMax;

	public GameObject mButtonAdd;

	public GameObject mButtonMinus;

	public UIInput mInputNum;

	public UILabel mLabelTime;

	public UILabel mLabelStamina;

	public UILabel mLabelNum;

	public UILabel mLabelDelayTime;

	public UILabel mLabelGold;

	public UILabel mLabelExp;

	public UILabel mLabelEnemyInfo;

	public GameObject mButtonTrusteeship;

	public GameObject mButtonDiamond;

	public GameObject mButtonTown;

	public GameObject mButtonGoBack;

	public UILabel mLabelTips;

	public GameObject mGoTipsInfo;

	public GameObject mGoReady;

	public GameObject mGoReward;

	public UILabel mLabelRewardTips;

	public RewardList mRewardList;

	public GameObject mGoTextInfo;

	public static int mState = -1;

	public static int mCount;

	private float mTotalRaidTime;

	public static GameObject mGameObject;

	public static bool mIsUpdate;

	private bool isCheck;

	public static string SpecialEnd = "[333333][-]";

	/// <summary>
	/// Counts the runs that current stamina pays for, using integer division by the stage's
	/// absolute stamina cost, e.g. 47 stamina at a cost of -6 gives 7.
	/// </summary>
	private int mMaxCount
	{
		get
		{
			CMD_G_MasterData masterInfo = TownMain.GetMasterInfo();
			return masterInfo.iStamina / Math.Abs(this.scene.iPphysical);
		}
	}

	/// <summary>
	/// Builds a fresh lookup on every access. The stored world and scene selections start at 0,
	/// while the table is keyed from 1, hence the +1.
	/// </summary>
	private G_FightingScene scene
	{
		get
		{
			G_FightingScene result = new G_FightingScene();
			ScriptInfo.GetFightingScene(DuplicateWorldMap.entryWorldSceneID + 1, DuplicateScenario.sceneSelectID + 1, DuplicateScenario.iDifficultyCur, ref result);
			return result;
		}
	}

	public static bool mIsExit
	{
		get
		{
			return !(null == MasterWnd.GetInstance<WndTrusteeship>());
		}
	}

	private void Awake()
	{
		// Kept in a static field so that other code can reach the open window; OnDestroy clears
		// it.
		mGameObject = base.gameObject;
	}

	private void Start()
	{
		InterfaceInit();
		// Handlers are bound by method name, so these strings must match the private method names
		// below.
		GlobalMethod.RegistObjectMessage(this.mButtonMax, base.gameObject, "NumMax", UIButtonMessage.Trigger.OnClick, true);
		GlobalMethod.RegistObjectMessage(this.mButtonAdd, base.gameObject, "NumAdd", UIButtonMessage.Trigger.OnClick, true);
		GlobalMethod.RegistObjectMessage(this.mButtonMinus, base.gameObject, "NumMinus", UIButtonMessage.Trigger.OnClick, true);
		GlobalMethod.RegistObjectMessage(this.mButtonTrusteeship, base.gameObject, "ButtonTrusteeship", UIButtonMessage.Trigger.OnClick, true);
		GlobalMethod.RegistObjectMessage(this.mButtonDiamond, base.gameObject, "ButtonDiamondAsk", UIButtonMessage.Trigger.OnClick, true);
		GlobalMethod.RegistObjectMessage(this.mButtonTown, base.gameObject, "ButtonTown", UIButtonMessage.Trigger.OnClick, true);
		GlobalMethod.RegistObjectMessage(this.mButtonGoBack, base.gameObject, "ButtonGoBack", UIButtonMessage.Trigger.OnClick, true);
	}

	private void Update()
	{
		if (mIsUpdate)
		{
			mIsUpdate = false;
			InterfaceInit();
		}
		TimeUpdate();
		// The field's text is committed once, on the first frame after it loses focus.
		if (this.mInputNum.selected)
		{
			isCheck = true;
		}
		else if (isCheck)
		{
			isCheck = false;
			OnSubmit(this.mInputNum.label.text);
		}
	}

	private void TimeUpdate()
	{
		if (1 == mState)
		{
			this.mLabelDelayTime.text = UILabelEx.Format("剩余时间：[ffffff]{0}[-][ffb400](每关耗时{1}分钟)[-]", TimeToString((long)DuplicateData.mTrusteeship.mTotalTime), DuplicateData.mTrusteeDelayTime / 60);
		}
	}

	/// <summary>
	/// Sets the count without clamping it. Total time is the per-stage delay times the count, e.g.
	/// 300 s × 4 = 1200 s, shown as 00:20:00. Stamina shown is count × |cost|.
	/// </summary>
	private void NumChange(int num)
	{
		mCount = num;
		this.mInputNum.label.text = mCount.ToString();
		this.mTotalRaidTime = (float)(DuplicateData.mTrusteeDelayTime * mCount);
		this.mLabelTime.text = TimeToString((long)this.mTotalRaidTime) + "[ffb400](每关耗时五分钟)[-]";
		this.mLabelStamina.text = (mCount * Math.Abs(this.scene.iPphysical)).ToString();
	}

	private void NumMax()
	{
		NumChange(this.mMaxCount);
	}

	private void NumAdd()
	{
		NumChange(mCount + 1);
	}

	private void NumMinus()
	{
		if (mCount > 0)
		{
			NumChange(mCount - 1);
		}
	}

	/// <summary>
	/// Text that is not a number, or is zero or below, becomes 1, or 0 when stamina affords no run
	/// at all. Large values are kept and are checked only when the sweep starts.
	/// </summary>
	public void OnSubmit(string text)
	{
		int result = 0;
		int.TryParse(text, out result);
		if (result <= 0)
		{
			if (this.mMaxCount == 0)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
		}
		NumChange(result);
	}

	/// <summary>
	/// Totals gold and experience over every reward received so far, then shows either the
	/// countdown (running) or the progress (stopped).
	/// </summary>
	private void RewardUpdate()
	{
		int totalGold = 0;
		int totalExp = 0;
		foreach (KeyValuePair<int, object> mRaidsReward in DuplicateData.mTrusteeship.mRaidsRewardMap)
		{
			totalGold += ((CMD_G_RaidsReward)mRaidsReward.Value).iGold;
			totalExp += ((CMD_G_RaidsReward)mRaidsReward.Value).iExperience;
		}
		this.mLabelNum.text = UILabelEx.Format("[fee7b3]已经扫荡 [-]{0}[fee7b3] 次[-]", DuplicateData.mTrusteeship.mCurrentNum);
		this.mLabelGold.text = UILabelEx.Get("累计金钱：") + "[ffffff]" + totalGold + "[-]";
		this.mLabelExp.text = UILabelEx.Get("累计经验：") + "[ffffff]" + totalExp + "[-]";
		if (1 == mState)
		{
			this.mLabelDelayTime.text = UILabelEx.Format("剩余时间：[ffffff]{0}[-][ffb400](每关耗时{1}分钟)[-]", TimeToString((long)DuplicateData.mTrusteeship.mTotalTime), DuplicateData.mTrusteeDelayTime / 60);
		}
		else if (2 == mState)
		{
			this.mLabelDelayTime.text = UILabelEx.Format("累计通关：[ffffff]{0}/{1}[-](每关耗时{2}分钟)", DuplicateData.mTrusteeship.mCurrentNum, DuplicateData.mTrusteeship.mTotalNum, DuplicateData.mTrusteeDelayTime / 60);
		}
	}

	private void ButtonTrusteeship()
	{
        if (mCount <= 0)
		{
			Toast.Show(UILabelEx.Get("扫荡次数不能为0"));
			return;
		}
		// A count above what stamina allows opens a purchase prompt instead of a request. The cost
		// is iCurrent × fMinVal + fMinVal from range 802, e.g. 2 × 10 + 10 = 30. The range object
		// is then reused to read the amount from range 804.
		if (mCount > this.mMaxCount)
		{
			CMD_G_DailyQuestData data = PlayerData.MyData.GetData<CMD_G_DailyQuestData>(DATATYPE.DAILY_QUEST, 100L);
			G_ValueRange valueRange = new G_ValueRange();
			ScriptInfo.GetValueRange(802,ref valueRange);
			int diamondCost =  (int)(data.iCurrent*valueRange.fMinVal + valueRange.fMinVal);
			ScriptInfo.GetValueRange(804,ref valueRange);
			MessageBox.Show(MessageBox.MB.CONFIRM, UILabelEx.Format("购买体力&体力不足，是否花费{0}个钻石\\n购买{1}点体力？",new object[]{Math.Abs(diamondCost),valueRange.fMinVal}), MasterMessage.Instance.gameObject, "SendBuyStamina", diamondCost, null, null, null);
			return;
		}
		// The request carries the selections starting at 0, unlike the table lookups, which add 1.
		CMD_G_DuplicateRaids req = new CMD_G_DuplicateRaids();
		req.dwUserID = PlayerInfo.m_dwGameID;
		req.iWorldID = DuplicateWorldMap.entryWorldSceneID;
		req.iSceneID = DuplicateScenario.sceneSelectID;
		req.iDifficulty = DuplicateScenario.iDifficultyCur;
		req.iRaidsCount = mCount;
		byte[] buf = Converter.Struct2Bytes(req);
		HandleGameNetMessage.SendNetData(buf, CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUB_G_DUPLICATE_RAIDS);
	}

	private void ButtonDiamondAsk()
	{
		CMD_G_RaidsSpeedDiamod req = new CMD_G_RaidsSpeedDiamod();
		req.dwUserID = PlayerInfo.m_dwGameID;
		byte[] buf = Converter.Struct2Bytes(req);
		HandleGameNetMessage.SendNetData(buf, CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUB_G_RAIDS_SPEED_DIAMOD);
	}

	private void ButtonTown()
	{
		// Outside the battle scene the window is torn down in place and town music started; from
		// battle the Town level is loaded.
		if (DuplicateData.mTownOpen)
		{
			DuplicateMessage.m_ReOpen = false;
			if (Loading.NextLevelName != "Battle")
			{
				UnityEngine.Object.Destroy(WndBase.wnd.gameObject);
				WndBase.wnd = null;
				base.OnButtonExit(null);
				AudioMain.PlayMusicAudio(Loading.PreloadSceneMusic("Town"));
			}
			else
			{
				Loading.LoadLevel("Town");
			}
		}
	}

	private void ButtonGoBack()
	{
		base.OnButtonExit(null);
		DuplicateData.mTrusteeship.RaidClose();
	}

	public void StateInit()
	{
		// NULL maps to 0, STOP to 2, and any other state to 1.
		switch (DuplicateData.mTrusteeship.mState)
		{
		case TrusteeshipState.NULL:
			mState = 0;
			break;
		case TrusteeshipState.STOP:
			mState = 2;
			break;
		default:
			mState = 1;
			break;
		}
	}

	public void InterfaceInit()
	{
		StateInit();
		switch (mState)
		{
		case 0:
			this.mGoReady.SetActive(true);
			this.mGoReward.SetActive(false);
			this.mButtonTrusteeship.SetActive(true);
			this.mButtonTown.SetActive(false);
			this.mButtonGoBack.SetActive(false);
			this.mButtonDiamond.SetActive(false);
			this.mLabelTips.gameObject.SetActive(true);
			this.mGoTipsInfo.SetActive(false);
			// The ready state starts at the affordable count, capped at 5.
			mCount = ((this.mMaxCount <= 5) ? this.mMaxCount : 5);
			NumChange(mCount);
			this.mLabelNum.text = string.Empty;
			break;
		case 1:
		case 2:
			this.mGoReady.SetActive(false);
			this.mGoReward.SetActive(true);
			this.mButtonTrusteeship.SetActive(false);
			if (1 == mState)
			{
				this.mButtonTown.SetActive(true);
				this.mButtonDiamond.SetActive(true);
				this.mButtonGoBack.SetActive(false);
			}
			else
			{
				this.mButtonGoBack.SetActive(true);
				this.mButtonTown.SetActive(false);
				this.mButtonDiamond.SetActive(false);
				// When stopped, the time label shows progress as current/total.
				this.mLabelTime.text = "[FF9625]" + UILabelEx.Get("累计通关：") + " " + DuplicateData.mTrusteeship.mCurrentNum + "/" + DuplicateData.mTrusteeship.mTotalNum;
			}
			this.mLabelTips.gameObject.SetActive(false);
			this.mGoTipsInfo.SetActive(true);
			// The reward log is rebuilt from the whole reward map each time.
			this.mRewardList.SetText(RewardText());
			RewardUpdate();
			break;
		}
		EnemyInfoUpdate();
	}

	public override void OnButtonExit(GameObject go)
	{
		if (mState == 1)
		{
			// A null sender (a call from code) closes the window and leaves the sweep running; a
			// click asks first and, on confirm, calls ButtonTrusteeshipStop.
			if (null == go)
			{
				base.OnButtonExit(null);
			}
			else
			{
				MessageBox.Show(MessageBox.MB.F_CONFIRM, UILabelEx.Get("是否中断副本扫荡？"), base.gameObject, "ButtonTrusteeshipStop", null, null, null, null);
			}
		}
		else
		{
			base.OnButtonExit(null);
			DuplicateData.mTrusteeship.RaidClose();
		}
	}

	/// <summary>
	/// Closes the window, cancels the sweep locally, then reports it to the server with reason and
	/// time set to 0.
	/// </summary>
	private void ButtonTrusteeshipStop()
	{
		base.OnButtonExit(null);
		DuplicateData.mTrusteeship.RaidCancle();
		CMD_G_RaidsFail req = new CMD_G_RaidsFail();
		req.dwUserID = PlayerInfo.m_dwGameID;
		req.iFailReason = 0;
		req.lTime = 0L;
		byte[] buf = Converter.Struct2Bytes(req);
		HandleGameNetMessage.SendNetData(buf, CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUG_G_RAIDS_FAIL);
	}

	public static string RaidPlayingText(int num)
	{
		return UILabelEx.Format("正在进行第{0}次扫荡......\\n", num) + SpecialEnd;
	}

	public static string RaidEndText(int num)
	{
		return UILabelEx.Format("第{0}次扫荡完成\\n", num) + SpecialEnd;
	}

	/// <summary>
	/// Adds gold and experience lines only when they are positive. It checks 16 goods slots and
	/// lists only ids found in the item table, with a multiplier when the count is above 1. A
	/// completion line and a blank line end each entry.
	/// </summary>
	public static string RewardTextSingle(CMD_G_RaidsReward data)
	{
		string text = string.Empty;
        
		if (data.iGold > 0)
		{
			text = text + "[412100]" + UILabelEx.Get("金钱") + "  " + data.iGold + "[-]\n";
		}
		if (data.iExperience > 0)
		{
			text = text + "[412100]" + UILabelEx.Get("经验") + "  " + data.iExperience + "[-]\n";
		}
		for (int i = 0; i < 16; i++)
		{
			G_ItemBase itemBase = new G_ItemBase();
			if (ScriptInfo.GetItemBase(data.iGoods[i],ref itemBase))
			{
				text = text + "[412100]" + UILabelEx.Format("物品  [-]【{0}】", Item.ColorName(ref itemBase));
				if (data.iGoodsCount[i] > 1)
				{
					text = text + "X" + data.iGoodsCount[i];
				}
				text += "\n";
			}
		}
		text = text + "[d800ff]" + UILabelEx.Get("完成扫荡") + "[-]\n";
		text += "\n";
		return text;
	}

	/// <summary>
	/// Follows the map's order. If a sweep is still playing, it adds a line for the run after the
	/// last key, which is run 1 when no reward has arrived yet.
	/// </summary>
	public static string RewardText()
	{
		string text = string.Empty;
		int lastRun = 0;
		foreach (KeyValuePair<int, object> mRaidsReward in DuplicateData.mTrusteeship.mRaidsRewardMap)
		{
			lastRun = mRaidsReward.Key;
			text += RaidEndText(mRaidsReward.Key);
			text += RewardTextSingle((CMD_G_RaidsReward)mRaidsReward.Value);
		}
		if (DuplicateData.mTrusteeship.mIsPlaying)
		{
			text += RaidPlayingText(lastRun + 1);
		}
		return text;
	}

	private void EnemyInfoUpdate()
	{
		G_FightingScene fightingScene = new G_FightingScene();
		ScriptInfo.GetFightingScene(DuplicateWorldMap.entryWorldSceneID + 1, DuplicateScenario.sceneSelectID + 1, DuplicateScenario.iDifficultyCur, ref fightingScene);
		this.mLabelName.text = UILabelEx.Format("扫荡[ff5400]{0}[-]关卡", UILabelEx.Get(ChatInput.BytesToString(fightingScene.cSceneName)));
		G_MonsterGroup monsterGroup = new G_MonsterGroup();
		// A lookup result of 0 or below means failure: it is logged and the enemy label is left
		// unchanged.
		if (ScriptInfo.GetMonsterGroup(DuplicateWorldMap.entryWorldSceneID + 1, fightingScene.iMosterGroupID, ref monsterGroup) <= 0)
		{
			UnityEngine.Debug.LogError("怪物信息查找失败");
		}
		else
		{
            var monsterIds = new int[] { monsterGroup.iBeforeMoster1, monsterGroup.iBeforeMoster2, monsterGroup.iMediumMoster, monsterGroup.iAfterMoster1, monsterGroup.iAfterMoster2 };

			// Counts the five monster slots by id, e.g. {7, 7, 9, 0, 7} gives 7→3, 9→1 and 0→1. Id
			// 0 and ids missing from the table are skipped below.
			XMap<int, int> monsterCounts = new XMap<int, int>();
			foreach (int item in monsterIds)
			{
				if (monsterCounts.ContainsKey(item))
				{
					monsterCounts[item]++;
				}
				else
				{
					monsterCounts.Add(item, 1);
				}
			}
			string text = string.Empty;
			foreach (KeyValuePair<int, int> it in monsterCounts)
			{
				G_MonsterBaseInfo monsterInfo = new G_MonsterBaseInfo();
				if (it.Key > 0 && ScriptInfo.GetMonsterBaseInfoData(it.Key, ref monsterInfo) > 0)
				{
					text = text + UILabelEx.Get(ChatInput.BytesToString(monsterInfo.cName)) + "X" + it.Value + "\n";
				}
			}
			// Dropping the last character removes the trailing newline before the colour tag is
			// closed.
			this.mLabelEnemyInfo.text = text.Remove(text.Length - 1) + "[-]";
		}
	}

	protected override void OnDestroy()
	{
		// Resets the static state so that static checks elsewhere see the window as closed.
		mState = -1;
		WndTrusteeship.mGameObject = null;
		base.OnDestroy();
	}

	/// <summary>
	/// Formats seconds as hh:mm:ss, e.g. 3725 gives 01:02:05. Hours do not wrap at 24.
	/// </summary>
	private string TimeToString(long time)
	{
		return string.Format("{0:00}:{1:00}:{2:00}", time / 3600, time % 3600 / 60, time % 3600 % 60);
	}
}
