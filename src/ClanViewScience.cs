/*
 * Shows clan science (bless) entries filtered by unit type, beside a column of army slots.
 * InitDisplay builds one slot for the player's own occupation plus one for each distinct
 * iArmyCampGrade in the army list, then puts owned armies into their slots and creates one
 * ClanScience entry per bless id. It finishes by replaying a click on the remembered slot to apply
 * a first filter. ShowItemTip, given an Army, filters personal entries for that unit, and the
 * science button filters team entries for the player's occupation. defaultArmy is static, so the
 * chosen camp grade carries over to the next opening. GuideArrow is paused in Awake and resumed
 * when InitDisplay ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClanViewScience : ClanWndView
{
	/// <summary>
	/// Number of entries per grid row in AlignEntry.
	/// </summary>
	const int COL = 3;
	/// <summary>
	/// Static, so it outlives this instance and the last chosen camp grade is reselected next time.
	/// </summary>
	static int defaultArmy = 0;

	public UIImageButton btnDescription;
	public UIPanel pnSci;
	public UILabel lbDonate;

	UIPanel pnDlg;
	public GameObject m_BtnScience;

	/// <summary>
	/// Maps a camp grade, with 0 for the player's own occupation, to its ArmySlot stored as object.
	/// </summary>
	protected XMap<int, object> dictArmySlot = new XMap<int, object>();
	List<ClanScience> listEntry = new List<ClanScience>();
	
	void Awake()
	{
		GuideArrow.Pause();
	}

	void Start()
	{
		GlobalMethod.RegistObjectMessage(btnDescription.gameObject, gameObject, "onButtonDescription");
		GlobalMethod.RegistObjectMessage(m_BtnScience, gameObject, "onButtonScience");
		pnDlg = NGUITools.AddChild<UIPanel>(gameObject);
		pnDlg.name = "pnDialog";
		pnDlg.cachedTransform.localPosition	= new Vector3(0f, 0f, -10f);
		Unit.CreateSubPanel(gameObject);

		UpdateDisplay(null);
	}
	
	void Update()
	{
	}

	void onButtonDescription()
	{
		ClanDlgDescription.Show(pnDlg.gameObject);
	}

	void AlignEntry(ClanScience entry, int index)
	{
		// Lays entries out in a grid of COL columns; e.g. index 4 gives row 1 and col 1, so x =
		// Size.x + 15 and y = -Size.y.
		int row = index / COL;
		int col = index % COL;
		entry.cachedTransform.localPosition = new Vector3(col * (ClanScience.Size.x + 15f), -row * ClanScience.Size.y, 0f);
	}
	
	/// <summary>
	/// Shows entries matching the given unit type, hides the others and packs the visible ones into
	/// the grid in list order. With bTeam false, addition types 1 and 2 are kept and 3-5 hidden;
	/// with bTeam true the reverse applies. Entries of any other addition type keep their previous
	/// visibility and take no grid slot.
	/// </summary>
	void Filter(int type, bool bActive, bool bTeam = false)
	{
		int index = 0;
		if(bTeam == false)
		{
			foreach(ClanScience entry in listEntry)
			{
				G_FightTeamBless bless = new G_FightTeamBless();
				FightTeamStructs.G_GetFightTeamBless(entry.Data, ref bless);
				if(bless.iAdditionType == 2) // 其它种族阶职共享,则所有英雄都可以获得, 显示
				{
					// Matches when the bless targets this type directly, or when it has
					// iAdditionObj 0 and the type equals the player's occupation; && binds tighter
					// than ||.
					if(bless.iAdditionObj == 0 && type == TownMain.GetMasterInfo().iOccupation || bless.iAdditionObj == type)
					{
						entry.gameObject.SetActive(true);
						AlignEntry(entry, index++);
					}
					else
					{
						entry.gameObject.SetActive(false);
					}
				}
				else if(bless.iAdditionType == 1) // 个人加成, 只显示自己
				{
					// Personal bonuses appear only when the filter type is the player's own
					// occupation.
					if(type == TownMain.GetMasterInfo().iOccupation)
					{
						entry.gameObject.SetActive(true);
						AlignEntry(entry, index++);
					}
					else
					{
						entry.gameObject.SetActive(false);
					}
				}
				else if(bless.iAdditionType == 4 ||
				        bless.iAdditionType == 3 ||
				        bless.iAdditionType == 5) // 团队加成
				{
					entry.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			foreach(ClanScience entry in listEntry)
			{
				G_FightTeamBless bless = new G_FightTeamBless();
				FightTeamStructs.G_GetFightTeamBless(entry.Data, ref bless);
				if(bless.iAdditionType == 4 ||
				   bless.iAdditionType == 5)
				{
					if(bless.iAdditionObj == 0 && type == TownMain.GetMasterInfo().iOccupation || bless.iAdditionObj == type)
					{
						entry.gameObject.SetActive(true);
						AlignEntry(entry, index++);
					}
					else
					{
						entry.gameObject.SetActive(false);
					}
				}
				else if(bless.iAdditionType == 3)
				{
					// Type 3 follows the same own-occupation rule as type 1 in the other branch.
					if(type == TownMain.GetMasterInfo().iOccupation)
					{
						entry.gameObject.SetActive(true);
						AlignEntry(entry, index++);
					}
					else
					{
						entry.gameObject.SetActive(false);
					}
				}
				else if(bless.iAdditionType == 2 ||
				        bless.iAdditionType == 1)
				{
					entry.gameObject.SetActive(false);
				}
			}
		}
		
		// The scroll view is reset after the visible set changes.
		pnSci.GetComponent<UIDraggablePanel>().ResetPosition();
	}
	
	protected override IEnumerator InitDisplay()
	{
		CMD_G_MasterData md = PlayerData.MyData.GetData<CMD_G_MasterData>();
		// Fixed 100-slot buffer; GetArmyList returns how many entries it filled.
		int [] armys = new int[100];
		int n = ScriptInfo.GetArmyList(ref armys);
		
		List<int> liArmyType = new List<int>();
		List<int> liArmyID = new List<int>();
		// The slot list starts with camp grade 0 holding the player's occupation id, then adds the
		// first army id seen for each new camp grade.
		liArmyType.Add(0);
		liArmyID.Add(md.iOccupation);
		for(int i=0; i<n; i++)
		{
			G_Army armyBase = new G_Army();
			if(ScriptInfo.GetArmyBase(armys[i], ref armyBase))
			{
				if(liArmyType.Contains(armyBase.iArmyCampGrade) == false)
				{
					liArmyType.Add(armyBase.iArmyCampGrade);
					liArmyID.Add(armys[i]);
				}
			}
		}
		
		// Yields once before creating slots and entries.
		yield return 1;

		ArmySlot [] armySlots = AssetBundleLoader.AddChildren<ArmySlot>(pnClip.gameObject, "DynamicPrefabs/UIUnit/ArmySlot", liArmyType.Count);
		for(int i=0; i<liArmyType.Count; i++)
		{
			ArmySlot slot = armySlots[i];
			slot.AddObj(new CMD_G_ArmyInfo(){ iArmyID = liArmyID[i], iArmyGrade = 1}, null);
			// Slots stack 100 units apart in insertion order, using the map size before the add.
			slot.cachedTransform.localPosition = new Vector3(0, -100*dictArmySlot.Count, 0);
			slot.name = liArmyType[i].ToString();
			dictArmySlot.Add(liArmyType[i], slot);
		}
		
		XMap<long, System.ValueType> dictArmy = PlayerData.MyData.GetDict((int)PQT_Data.Army);
		// Each owned army joins the slot of its camp grade; armies whose grade has no slot are
		// skipped.
		foreach(CMD_G_ArmyInfo info in dictArmy.Values)
		{
			G_Army armyBase = new G_Army();
			ScriptInfo.GetArmyBase(info.iArmyID, ref armyBase);
			object obj = null;
			if(dictArmySlot.TryGetValue(armyBase.iArmyCampGrade, out obj))
			{
				ArmySlot slot = (ArmySlot)obj;
				slot.AddObj(info, null);
			}
		}
		
		int [] blessIds = new int[100];
		n = FightTeamStructs.GetBlessList(ref blessIds);
		// Creates one ClanScience entry per bless id, each named after its id.
		ClanScience [] sciences = AssetBundleLoader.AddChildren<ClanScience>(pnSci.gameObject, "DynamicPrefabs/UIUnit/ClanScience", n);
		for(int i=0; i<n; i++)
		{
			ClanScience entry = sciences[i];
			entry.Init( blessIds[i]);
			entry.name = blessIds[i].ToString();
			listEntry.Add(entry);
		}


		{
			object obj = null;
			// Replays a click on the remembered camp grade's slot, or on the first slot when that
			// grade has none.
			if(dictArmySlot.TryGetValue(defaultArmy, out obj))
			{
				ArmySlot slot = (ArmySlot)obj;
				slot.SendMessage("OnClick");
			}
			else
			{
				armySlots[0].SendMessage("OnClick");
			}
		}


		GuideArrow.Continue();
	}

	public override void ShowItemTip(object obj)
	{
		// Only an Army argument has any effect; other arguments are ignored.
		Army army = obj as Army;
		if(army)
		{
			// Puts the science button back on its unhighlighted background.
			UISprite sp = m_BtnScience.transform.Find("Bg").GetComponent<UISprite>();
			sp.spriteName = "win_dikuang";
			sp.MakePixelPerfect();

			int FightType = ElmWndPower.UnitID2FlagID(army.Data.iArmyID);
			// activeSelf is true only when the army's first child sprite colour is exactly white.
			bool activeSelf = (army.gameObject.GetComponentInChildren<UISprite>().color == Color.white) ? true : false;

			// 根据兵来过滤兵种
			G_Army armyBase = new G_Army();
			bool bRet = ScriptInfo.GetArmyBase(army.Data.iArmyID, ref armyBase);
			if(bRet)
			{
				// Remembers the camp grade for the next InitDisplay.
				defaultArmy = armyBase.iArmyCampGrade;
			}

			Filter(FightType, activeSelf);
		}
	}

	public override void UpdateDisplay(object obj)
	{
		CalcStatus();
		
		// The contribution label reads the member-info record keyed by the player's user id.
		CMD_G_FightTeamMember info = ClanData.MyData.GetData<CMD_G_FightTeamMember>((int)FightTeamDataType.MemberInfo, PlayerData.MyData.UserID);
		lbDonate.text = UILabelEx.Get("我的贡献值：") + "[e25c00]" + info.iContribution + "[-]";
		
		// Both science message types re-init every entry whose id matches the updated science.
		if(obj is NumberScience)
		{
			NumberScience sci = (NumberScience)obj;
			foreach(ClanScience entry in listEntry)
			{
				if(entry.Data == sci.iScienceID)
				{
					entry.Init( sci.iScienceID);
				}
			}
		}
		else if(obj is CMD_G_TeamScience)
		{
			CMD_G_TeamScience tsi = (CMD_G_TeamScience)obj;
			foreach(ClanScience entry in listEntry)
			{
				if(entry.Data == tsi.iScienceID)
				{
					entry.Init( tsi.iScienceID);
				}
			}
		}
		
		// Open bless dialogs under Unit.goTemp are refreshed as well.
		ClanDlgBless bless = Unit.goTemp.GetComponentInChildren<ClanDlgBless>();
		if(bless)
			bless.UpdateDisplay();


		ClanDlgTeamBless team_bless = Unit.goTemp.GetComponentInChildren<ClanDlgTeamBless>();
		if(team_bless)
			team_bless.UpdateDisplay();
	}


	/// <summary>
	/// Returns the first bless id that matches all three criteria, with 0 in any argument acting as
	/// a wildcard, and falls back to the first bless in the list when none matches. E.g. (0, 0, 0)
	/// returns iBlessList[0] immediately.
	/// </summary>
	public static int GetBlessIDByAttrID(int iAdditionType, int iAdditionObj, int iAtrID)
	{
		int[] iBlessList = new int[100];
		int num = FightTeamStructs.GetBlessList(ref iBlessList);
		
		G_FightTeamBless BlessData = new G_FightTeamBless();
		
		for(int i = 0; i < num; ++i)
		{
			FightTeamStructs.G_GetFightTeamBless(iBlessList[i], ref BlessData);
			if(iAtrID == 0 || BlessData.iAttrID == iAtrID)
			{
				if(iAdditionType == 0 || iAdditionType == BlessData.iAdditionType)
				{
					if(iAdditionObj == 0 || iAdditionObj == BlessData.iAdditionObj)
					{
						return iBlessList[i];
					}
				}
			}
		}

		return iBlessList[0];
	}




	/// <summary>
	/// Highlights the science button, clears the highlight from every child under pnClip so only
	/// one stays lit, then shows team entries for the player's occupation.
	/// </summary>
	void onButtonScience()
	{
		// 高亮显示
        UISprite spr = m_BtnScience.transform.Find("Bg").GetComponent<UISprite>();
        spr.spriteName = "win_dikuang2";
        spr.MakePixelPerfect();


		// 取消之前高亮的按钮，否则会出现两个按钮高亮
		for(int i = 0; i < pnClip.gameObject.transform.childCount; ++i)
		{
			Transform child = pnClip.gameObject.transform.GetChild(i);
	        UISprite sprCard = child.Find("Bg").GetComponent<UISprite>();
	        sprCard.spriteName = "win_dikuang";
	        sprCard.MakePixelPerfect();
		}

		CMD_G_MasterData info = TownMain.GetMasterInfo();
		Filter(info.iOccupation, true, true);
	}
}
