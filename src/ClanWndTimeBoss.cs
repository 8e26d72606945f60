/*
 * Shows the clan time-boss fight: boss portrait, escape countdown, revive cooldown, ranking of up
 * to six members by damage, the attribute bonus for the member count, and rewards earned. Boss and
 * member data are read from ClanData through properties on every access, so each refresh uses what
 * ClanData holds at that moment. Update runs the rotating background and both timers every frame.
 * InitDisplay fills the static parts and then calls UpdateDisplay for the HP bar and ranking. The
 * battle button checks the revive cooldown and, while it runs, asks for confirmation at a doubling
 * cost; fight requests are limited to one per two seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text;

public class ClanWndTimeBoss : MasterWnd 
{
	public UILabel m_lbName;
	public UISprite m_spHead;
	public Transform m_tfBGCricle;
	public BossHPBar m_hpBar;
	public UILabel m_lbTips;
	public ArtDigits m_ArtRanking;
	public UILabel m_lbMyRanking;
	public UILabel m_lbMyHurtValue;
	public UILabel m_lbMyHurtPercent;
	public UILabel m_lbAttrAdd;
	public UILabel m_lbRewardInfo;

	public GameObject m_goRankList;
	public GameObject m_btBattle;
	public UILabel m_lbTimeLeft;
	public UILabel m_lbBattleCD;

	/// <summary>
	/// These properties look the data up again on each access and hold no copy.
	/// </summary>
	private CMD_G_FightTeamHelpSummonInfo m_SummonInfo
	{ get { return ClanData.MyData.GetData<CMD_G_FightTeamHelpSummonInfo>((int)FightTeamDataType.HelpSummonResult); } }
	private CMD_G_FTTimeBossFightInfo m_FTTimeBossInfo
	{
		get { return ClanData.MyData.GetData<CMD_G_FTTimeBossFightInfo>(15); }
	}
	private XMap<long, System.ValueType> m_FTMemberMap
	{
		get { return ClanData.MyData[(int)FightTeamDataType.MemberInfo] as XMap<long, System.ValueType>; }
	}


	/// <summary>
	/// Time of the last fight request, used by the two-second limit in ButtonBattle.
	/// </summary>
	private float mLastClickTime = 0f;

	private struct UserHurt
	{
		public uint dwUser;
		public int iHurt;
	};

	private static AssetBundleLoader.DelegateAdded ado = null;

	void Start() 
	{
		ClanData.m_bTimeBoss = true;

		GlobalMethod.RegistObjectMessage(m_btBattle, gameObject, "OnCheckBattle");
	}

	void Update()
	{
		// Spins the background 18 degrees per second.
		m_tfBGCricle.Rotate(new Vector3(0f, 0f, -Time.deltaTime * 18));
		// Seconds left are iFTBossTime + m_TimeBossSystem - Time.time; e.g. 600 + 100 - 250 gives
		// 450.
		float time = m_FTTimeBossInfo.iFTBossTime + ClanData.m_TimeBossSystem - Time.time;
		m_lbTimeLeft.text = UILabelEx.Format("魔神在{0}后逃离", GlobalMethod.TimeToString((long)time));

		CMD_G_CooldownData cd = PlayerData.MyData.GetData<CMD_G_CooldownData>(14, 8);
		// leftTime is an absolute time in seconds, so subtracting now gives the remainder; e.g.
		// 3725 shows as 02:05 because % 3600 drops whole hours.
		time = cd.leftTime - GlobalMethod.CalcTotalSeconds(DateTime.Now);
		if(time > 0)
		{
			m_lbBattleCD.text = UILabelEx.Get("复活剩余时间：") + string.Format("{0:00}:{1:00}", ((int)time %3600)/60, ((int)time%3600)%60);
			m_lbBattleCD.gameObject.SetActive(true);
		}
		else
		{
			m_lbBattleCD.gameObject.SetActive(false);
		}
	}

	protected override System.Collections.IEnumerator InitDisplay() 
	{
		// The upgrade row for the boss id yields the monster record used for the name and
		// portrait.
		G_FightTeamUpgrade ftUpgrade = FightTeamStructs.GetFightTeamUpgrade(m_FTTimeBossInfo.iBossID, 2);
		G_MonsterBaseInfo mo = ClanRelicView.GetBossData(ref ftUpgrade);
		
		m_lbName.text = ChatInput.BytesToString(mo.cName);
		// The atlas path is built from the monster type; once it loads, the sprite loops daiji_
		// frames at 4 fps, and the animator is added only if absent.
		AssetBundleLoader.LoadAtlas("DynamicPrefabs/BattleUnit/Monsters/" + mo.iType + "/mo" + mo.iType, m_spHead, delegate(UIAtlas atlas, UISprite sp)
		{
			sp.spriteName = "daiji_1";
			sp.MakePixelPerfect();
			UISpriteAnimationEx ani = sp.GetComponent<UISpriteAnimationEx>();
			if(ani == null)
			{
				ani = sp.gameObject.AddComponent<UISpriteAnimationEx>();
			}
			ani.mFPS = 4;
			ani.m_bIsLoop = true;
			ani.namePrefix = "daiji_";
		});

		m_lbAttrAdd.text = AddAttr();

		m_lbRewardInfo.text = UILabelEx.Format("你已获得{0}战队粮食,{1}战队贡献度", m_FTTimeBossInfo.iFTFood , m_FTTimeBossInfo.iFTContribute);

		// Yields once before the first UpdateDisplay.
		yield return 1;
		
		UpdateDisplay(null);
	}

	public override void UpdateDisplay(object obj)
	{
		m_hpBar.UpdateHP(m_FTTimeBossInfo.iCurrentHP , m_FTTimeBossInfo.iCurrentHP , m_FTTimeBossInfo.iBossMaxHP);

		RankList();
	}

	/// <summary>
	/// Subtracts the sum of the six hurt values from max HP and clamps at 0; e.g. 1000 max with
	/// hurts totalling 1200 gives 0.
	/// </summary>
	private int GetBossCurHp()
	{
		int iTotalHurt = 0;
		for(int i = 0; i < 6; ++i)
		{
			iTotalHurt += m_FTTimeBossInfo.iHurt[i];
		}

		int iCurrentHp = m_FTTimeBossInfo.iBossMaxHP - iTotalHurt;

		if(iCurrentHp < 0)
			iCurrentHp = 0;
		
		return iCurrentHp;
	}

	private void MyRanking(CMD_G_WorldBossUserInfo myRanking)
	{
		m_ArtRanking.gameObject.SetActive(true);
		m_ArtRanking.SetValue(myRanking.iRanking , ArtDigits.EAlign.Middle );
		m_lbMyHurtValue.text = BossRankingInfo.HurtTxt(myRanking.iHurtValue);
		// Two decimals: 0.1234 shows as 12.34%.
		m_lbMyHurtPercent.text = (myRanking.fHurtPercent * 100).ToString("0.00") + "%";
		m_lbTips.text = UILabelEx.Get("我的排名：");
	}

	private void RankList()
	{
		// Rows are rebuilt from scratch on every call.
		GlobalMethod.DestroyChildren(m_goRankList.transform);
		UserHurt[] Hurts = new UserHurt[6];

		for(int i = 0; i < Hurts.Length; ++i)
		{
			Hurts[i].dwUser = m_FTTimeBossInfo.dwUserID[i];
			Hurts[i].iHurt = m_FTTimeBossInfo.iHurt[i];
		}

		// Exchange sort over the six fixed slots, descending by hurt.
		for(int i = 0; i < 6; ++i)
		{
			for(int j = i+1; j < 6; ++j)
			{
				if(Hurts[i].iHurt < Hurts[j].iHurt)
				{
					UserHurt temp = Hurts[i];
					Hurts[i] = Hurts[j];
					Hurts[j] = temp;
				}
			}
		}

		for(int i = 0; i < 6; ++i)
		{
			// Slots with user 0 are skipped but still use up a rank, so a rank equals the sort
			// position plus one.
			if(Hurts[i].dwUser == 0)
				continue;

			CMD_G_WorldBossUserInfo RankData = MakeRankData(Hurts[i].dwUser , Hurts[i].iHurt , i + 1);

			// The my-ranking panel is filled only when the player is among the six.
			if(Hurts[i].dwUser == PlayerInfo.m_dwGameID)
			{
				MyRanking(RankData);
			}
			
			// Copies i for the closure so each row keeps its own position: row 0 lands at y 45,
			// row 1 at 0, row 2 at -45.
			int index = i;
			WorldBossRankingList.Create(m_goRankList , RankData , (GameObject go) =>
			                            {				
				
				//名次
				go.name = RankData.iRanking.ToString();
				go.transform.localPosition = new Vector3(0 , -45 * (index - 1) , 0);
			} , false);
		}
	}

	private CMD_G_WorldBossUserInfo MakeRankData(uint userID, int iHurt, int iRank)
	{
		CMD_G_WorldBossUserInfo data = new CMD_G_WorldBossUserInfo();
		
		// The nickname comes from clan member info, and fHurtPercent is hurt over boss max HP;
		// e.g. 250 of 1000 gives 0.25.
		CMD_G_FightTeamMember member = ClanData.MyData.GetData<CMD_G_FightTeamMember>((int)FightTeamDataType.MemberInfo ,
		                                                                              userID);

		data.cNickName = Encoding.UTF8.GetBytes(member.cNickName);
		data.dwUserID = userID;
		data.fHurtPercent = (float)iHurt / (float)m_FTTimeBossInfo.iBossMaxHP;
		data.iHurtValue = iHurt;
		data.iRanking = iRank;
		return data;
	}

	/// <summary>
	/// Finds the bonus for the current member count and appends up to four non-zero attribute types
	/// found in GWord.dictAttrType, breaking the line after the second. It returns the placeholder
	/// text when none apply.
	/// </summary>
	private string AddAttr()
	{
		string attr =string.Empty;

		G_SummonAttr summonAttr = new G_SummonAttr();
		if(FightTeamStructs.G_GetSummonAttr(m_FTTimeBossInfo.iMemberCount, 2, ref summonAttr) > 0)
		{
			G_AttributesReward attrReward = new G_AttributesReward();
			if(ScriptInfo.G_GetAttributesReward(summonAttr.iAttrID, ref attrReward) > 0)
			{
				if(attrReward.iResType1 != 0 && GWord.dictAttrType.ContainsKey(attrReward.iResType1))
					attr += UILabelEx.Get(GWord.dictAttrType[attrReward.iResType1]) + "+" + GetAttr(attrReward.fResNum1) + "    ";
				
				if(attrReward.iResType2 != 0 && GWord.dictAttrType.ContainsKey(attrReward.iResType2))
					attr += UILabelEx.Get(GWord.dictAttrType[attrReward.iResType2]) + "+" + GetAttr(attrReward.fResNum2) + "\n";
				
				if(attrReward.iResType3 != 0 && GWord.dictAttrType.ContainsKey(attrReward.iResType3))
					attr += UILabelEx.Get(GWord.dictAttrType[attrReward.iResType3]) + "+" + GetAttr(attrReward.fResNum3) + "    ";
				
				if(attrReward.iResType4 != 0 && GWord.dictAttrType.ContainsKey(attrReward.iResType4))
					attr += UILabelEx.Get(GWord.dictAttrType[attrReward.iResType4]) + "+" + GetAttr(attrReward.fResNum4);
			}
		}

		if(string.IsNullOrEmpty(attr))
		{
			attr = "无";
		}

		return attr;
	}

	/// <summary>
	/// Values above 1 print unchanged, and others are treated as fractions; e.g. 0.15 prints as
	/// 15%.
	/// </summary>
	private string GetAttr(float v)
	{
		if(v > 1)
			return v + string.Empty;

		return v*100 + "%";
	}

	private void OnButtonPrefabWindow(GameObject go)
	{
		// The window name is "Wnd" plus the button name after the "Button - " prefix; e.g. "Button
		// - Shop" opens "WndShop".
		MasterWnd.Create("Wnd" + go.name.Remove(0, "Button - ".Length), null, delegate(GameObject goPrefab)
		{
			MasterWnd.lastWindow = "WndClanTimeBossBattle";
		});
	}
	
		private void ButtonBattle()
		{	
			// Presses within 2 seconds of the previous request are ignored.
			if(Time.time - mLastClickTime <= 2.0f)
				return;

			mLastClickTime = Time.time;	
			ClanEventSender.Sender.SendClanMessage<CMD_G_FTTimeBossFight>(
				new CMD_G_FTTimeBossFight(){dwUserID = PlayerInfo.m_dwGameID} ,
				CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_FIGHT);
		}
		
		void OnCheckBattle()
		{
			CMD_G_CooldownData cd = PlayerData.MyData.GetData<CMD_G_CooldownData>(14,
		                                                                   8);
			// During the cooldown a fight needs confirmation at a cost of 2^iFightNum times
			// |iBossFightExpend|; e.g. iFightNum 2 with expend 5 gives 20. Otherwise it fights at
			// once.
			long time = cd.leftTime - GlobalMethod.CalcTotalSeconds(DateTime.Now);
			if(time > 0)
			{
				G_FightTeamUpgrade ftUpgrade = FightTeamStructs.GetFightTeamUpgrade(m_FTTimeBossInfo.iBossID, 2);
				MessageBox.Show(MessageBox.MB.F_CONFIRM , UILabelEx.Format("是否消耗{0}点体力，复活出击？",
			                                                               Math.Pow(2.0, m_FTTimeBossInfo.iFightNum)* Math.Abs(ftUpgrade.iBossFightExpend)),
			                ButtonBattle,null );
			}
			else
			{
				ButtonBattle();
			}
		}
}
