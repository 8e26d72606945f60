/*
 * Builds a window with a column of army slots, one for each army camp grade, and a grid of science
 * entries, one for each bless id. It then shows only the entries that match the selected army or
 * the team view. Awake pauses the guide arrow, and InitDisplay resumes it after building the slots
 * and entries and clicking a default slot. Picking an army goes through ShowItemTip, which stores
 * the camp grade in a static field and filters with the solo rules; the science button filters
 * with the team rules. UpdateDisplay rebuilds matching entries and refreshes an open bless dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Object = UnityEngine.Object;

public class WndScience : ClanWndSeek
{
    const int COL = 3;

    /// <summary>
    /// Camp grade of the last army picked in ShowItemTip. Because the field is static, it survives
    /// closing the window and selects the same slot on the next InitDisplay.
    /// </summary>
    static int defaultArmy = 0;

    void Awake()
    {
        GuideArrow.Pause();
    }

    void Start()
    {
        GlobalMethod.RegistObjectMessage(btnDescription.gameObject, gameObject, "onButtonDescription", UIButtonMessage.Trigger.OnClick);
        GlobalMethod.RegistObjectMessage(m_BtnScience, gameObject, "onButtonScience", UIButtonMessage.Trigger.OnClick);
        pnDlg = NGUITools.AddChild<UIPanel>(gameObject);
        pnDlg.name = "pnDialog";
        pnDlg.cachedTransform.localPosition = new Vector3(0, 0, -10);
        Unit.CreateSubPanel(gameObject);
        UpdateDisplay(null);
    }
    // Update is called once per frame
    void Update()
    {

    }

    void onButtonDescription()
    {
        ClanDlgDescription.Show(pnDlg.gameObject);
    }

    void AlignEntry(ClanScience entry, int index)
    {
        // Lays entries out in rows of three. Index 4 gives row 1 and column 1, so x = Size.x + 15
        // and y = -Size.y.
        int row = index / COL;
        int col = index % COL;
        entry.cachedTransform.localPosition = new Vector3(col * (ClanScience.Size.x + 15), -row * ClanScience.Size.y, 0);
    }

    /// <summary>
    /// Shows the entries that match the army type, packs them into the grid, and hides the rest.
    /// Without bTeam: addition type 2 matches when its object equals the type, or when its object
    /// is 0 and the type is the player's occupation; type 1 matches only when the type is the
    /// occupation; types 3 to 5 are hidden. With bTeam: types 4 and 5 follow the type 2 rule, type
    /// 3 follows the type 1 rule, and types 1 and 2 are hidden.
    /// </summary>
    private void Filter(int type, bool bActive, bool bTeam = false)
    {
        int cnt = 0;
        if (! bTeam)
        {
            foreach (ClanScience entry in m_ListEntry)
            {
                G_FightTeamBless Bless = new G_FightTeamBless();
                FightTeamStructs.G_GetFightTeamBless(entry.Data, ref Bless);
                if (Bless.iAdditionType == 2)               //出征加成
                {
                    // && binds tighter than ||, so this reads as (object is 0 and type is the
                    // occupation) or (object equals type).
                    if (Bless.iAdditionObj == 0 && type == TownMain.GetMasterInfo().iOccupation || Bless.iAdditionObj == type)
                    {
                        entry.gameObject.SetActive(true);
                        AlignEntry(entry, cnt);
                        cnt++;
                    }
                    else
                    {
                        entry.gameObject.SetActive(false);
                    }
                }
                else if (Bless.iAdditionType == 1)        //类型加成
                {
                    if (type == TownMain.GetMasterInfo().iOccupation)
                    {
                        entry.gameObject.SetActive(true);
                        AlignEntry(entry, cnt);
                        cnt++;
                    }
                    else
                    {
                        entry.gameObject.SetActive(false);
                    }
                }
                else if (Bless.iAdditionType == 4 ||
                    Bless.iAdditionType == 3 ||
                    Bless.iAdditionType == 5)
                {
                    // Addition types outside 1 to 5 match no branch and keep their previous
                    // visibility and position.
                    entry.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            foreach (ClanScience entry in m_ListEntry)
            {
                G_FightTeamBless Bless = new G_FightTeamBless();
                FightTeamStructs.G_GetFightTeamBless(entry.Data, ref Bless);
 
                if (Bless.iAdditionType == 4 ||
                    Bless.iAdditionType == 5)
                {
                    if (Bless.iAdditionObj == 0 && type == TownMain.GetMasterInfo().iOccupation || Bless.iAdditionObj == type)
                    {
                        entry.gameObject.SetActive(true);
                        AlignEntry(entry, cnt);
                        cnt++;
                    }
                    else
                    {
                        entry.gameObject.SetActive(false);
                    }
                }
                else if (Bless.iAdditionType == 3)
                {
                    if (type == TownMain.GetMasterInfo().iOccupation)
                    {
                        entry.gameObject.SetActive(true);
                        AlignEntry(entry, cnt);
                        cnt++;
                    }
                    else
                    {
                        entry.gameObject.SetActive(false);
                    }
                }
                else if (Bless.iAdditionType == 2 || Bless.iAdditionType == 1)                //出征加成
                {
                    entry.gameObject.SetActive(false);
                }
            }
        }
        // Resets the draggable panel's scroll position after the grid has been rearranged.
        pnSci.GetComponent<UIDraggablePanel>().ResetPosition();
    }

    protected override IEnumerator InitDisplay()
    {
        lbDonate.gameObject.SetActive(false);
        CMD_G_MasterData md = PlayerData.MyData.GetData<CMD_G_MasterData>();
        int[] armys = new int[100];
        int numArmy = ScriptInfo.GetArmyList(ref armys);
        List<int> liArmyType = new List<int>();
        List<int> liArmyID = new List<int>();
        // Slot type 0 holds the army whose id is the player's occupation. Each other camp grade is
        // added once, using the first army found for it; armies whose base data cannot be read are
        // skipped.
        liArmyType.Add(0); liArmyID.Add(md.iOccupation);
        for (int i = 0; i < numArmy; ++i)
        {
            G_Army armyBase = new G_Army();
            if (ScriptInfo.GetArmyBase(armys[i], ref armyBase) && ! liArmyType.Contains(armyBase.iArmyCampGrade))
            {
                liArmyType.Add(armyBase.iArmyCampGrade);
                liArmyID.Add(armys[i]);
            }
        }
        // 避免帧数溢出
        yield return 1;
        ArmySlot[] armySlots = AssetBundleLoader.AddChildren<ArmySlot>(pnClip.gameObject, "DynamicPrefabs/UIUnit/ArmySlot", liArmyType.Count);
        for (int i = 0; i < liArmyType.Count; ++i)
        {
            ArmySlot slot = armySlots[i];
            slot.AddObj(new CMD_G_ArmyInfo() { iArmyID = liArmyID[i], iArmyGrade = 1 }, null);
            // Uses the slot count from before this slot is added, so slots stack 100 units apart
            // and the third sits at y = -200.
            slot.cachedTransform.localPosition = new Vector3(0, -100f * this.dictArmySlot.Count, 0);
            slot.name = liArmyType[i].ToString();
            dictArmySlot.Add(liArmyType[i], slot);
        }
        XMap<long, ValueType> dictArmy = PlayerData.MyData.GetDict((int)PQT_Data.Army);
        // Each owned army joins the slot for its camp grade; grades without a slot are skipped.
        foreach (CMD_G_ArmyInfo info in dictArmy.Values)
        {
            G_Army armyBase = new G_Army();
            ScriptInfo.GetArmyBase(info.iArmyID, ref armyBase);
            object obj = null;
            if (dictArmySlot.TryGetValue(armyBase.iArmyCampGrade, out obj))
            {
                ArmySlot slot = (ArmySlot)obj;
                slot.AddObj(info, null);
            }
        }

        int[] blessIds = new int[100];
        // numArmy now holds the number of bless ids.
        numArmy = FightTeamStructs.GetBlessList(ref blessIds);
        ClanScience[] sciences = AssetBundleLoader.AddChildren<ClanScience>(pnSci.gameObject, "DynamicPrefabs/UIUnit/ClanScience", numArmy);
        for (int i = 0; i < numArmy; ++i)
        {
            ClanScience entry = sciences[i];
            entry.InitByPreview(blessIds[i]);
            entry.name = blessIds[i].ToString();
            m_ListEntry.Add(entry);
        }
        {
            object obj = null;
            // Clicking the slot runs that slot's own selection handler. With the initial value 0
            // the remembered slot is the occupation slot, and the first slot is the fallback when
            // the remembered grade has no slot.
            if (dictArmySlot.TryGetValue(defaultArmy, out obj))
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
        Army army = obj as Army;
        if (army)
        {
            UISprite spr = m_BtnScience.transform.Find("Bg").GetComponent<UISprite>();
            spr.spriteName = "win_dikuang";
            spr.MakePixelPerfect();
            int type = ElmWndPower.UnitID2FlagID(army.Data.iArmyID);
            // The army counts as active when its first child sprite is white.
            bool bActive = army.gameObject.GetComponentInChildren<UISprite>().color == Color.white ? true : false;

            G_Army armyBase = new G_Army();
            if (ScriptInfo.GetArmyBase(army.Data.iArmyID, ref armyBase))
            {
                // The grade is stored only when the army's base data can be read.
                defaultArmy = armyBase.iArmyCampGrade;
            }
            Filter(type, bActive);
        }
    }

    public override void UpdateDisplay(object obj)
    {
        CalcStatus();
        if (obj is NumberScience)
        {
            NumberScience data = (NumberScience)obj;
            foreach (ClanScience ele in m_ListEntry)
            {
                // Only entries that show the changed science id are rebuilt.
                if (ele.Data == data.iScienceID)
                {
                    ele.InitByPreview(data.iScienceID);
                }
            }
        }
        ClanDlgBless dlg = Unit.goTemp.GetComponentInChildren<ClanDlgBless>();
        if (dlg)
        {
            dlg.UpdateDisplay();
        }
    }

    /// <summary>
    /// Returns the first bless id that passes all three filters, where 0 in any argument matches
    /// anything; if nothing matches, it falls back to the first listed id.
    /// </summary>
    public static int GetBlessIDByAttrID(int iAdditionType, int iAdditionObj, int iAtrID)
    {
        int[] array = new int[100];
        int count = FightTeamStructs.GetBlessList(ref array);
        G_FightTeamBless Bless = new G_FightTeamBless();
        for (int i = 0; i < count; i++)
        {
            FightTeamStructs.G_GetFightTeamBless(array[i], ref Bless);
            if (iAtrID == 0 || Bless.iAttrID == iAtrID)
            {
                if (iAdditionType == 0 || iAdditionType == Bless.iAdditionType)
                {
                    if (iAdditionObj == 0 || iAdditionObj == Bless.iAdditionObj)
                    {
                        return array[i];
                    }
                }
            }
        }
        return array[0];
    }

    void onButtonScience()
    {
        UISprite spr = m_BtnScience.transform.Find("Bg").GetComponent<UISprite>();
        spr.spriteName = "win_dikuang2";
        spr.MakePixelPerfect();

        // Sets every army slot card under the clip panel to the "win_dikuang" frame, while the
        // science button itself gets "win_dikuang2".
        for (int i = 0; i < pnClip.gameObject.transform.childCount; ++i)
        {
            Transform child = pnClip.gameObject.transform.GetChild(i);
            UISprite sprCard = child.Find("Bg").GetComponent<UISprite>();
            sprCard.spriteName = "win_dikuang";
            sprCard.MakePixelPerfect();
        }
        CMD_G_MasterData md = TownMain.GetMasterInfo();
        // The team view filters by the player's own occupation.
        Filter(md.iOccupation, true, true);
    }

    public UIImageButton btnDescription;

    public UIPanel pnSci;

    public UILabel lbDonate;

    UIPanel pnDlg;

    public GameObject m_BtnScience;
    
    /// <summary>
    /// Maps camp grade to army slot; it is filled in InitDisplay.
    /// </summary>
    protected XMap<int, object> dictArmySlot = new XMap<int, object>();

    List<ClanScience> m_ListEntry = new List<ClanScience>();
}
