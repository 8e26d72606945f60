/*
 * A node in the talent tree. The ID setter works out the node's state from the player's activated
 * talents: 0 is activated, 1 can be activated, and 2 is blocked by an inactive prerequisite.
 * Status turns that state into a sprite and a label, Toggle shows the selected look, and Refresh
 * reapplies Status to drop the selected look. The static SelectedID and SelectedTalent hold the
 * one selected node, which OnClick swaps.
 */
using System.Collections.Generic;
using UnityEngine;

public class Talent : Obj<CMD_G_TalentData>
{
    /// <summary>
    /// Maps target codes to names. The codes jump from 4 to 11 and then to 21.
    /// </summary>
    public static readonly XMap<int, string> TargetMap = new XMap<int, string>
    {
                { 0, "领主" },
                { 1, "战士" },
                { 2, "法师" },
                { 3, "弓箭手" },
                { 4, "刺客" },
                { 11, "前军" },
                { 12, "中军" },
                { 13, "后军" },
                { 21, "全军" }
    };

    public static int SelectedID = 0;
    public static GameObject SelectedTalent = null;

    public UILabel lbState;

    void Start()
    {
        // The state label starts fully transparent.
        lbState.alpha = 0;
    }

    void Update()
    {
    }

    void OnClick()
    {
        BaseTip.Hide(null);

        // Restores the previously selected node's state look before this node takes the selection.
        if (SelectedTalent != null)
            SelectedTalent.GetComponent<Talent>().Refresh();

        SelectedID = Data.iID;
        SelectedTalent = gameObject;
        SelectedTalent.GetComponent<Talent>().Toggle();

        MasterWnd.Wnd.ShowItemTip(this);
    }

    public int ID
    {
        get
        {
            return mData.iID;
        }
        set
        {
            // Null when the current window is not a MasterTalent, and then the panel sprite is
            // left alone.
            var win = MasterWnd.Wnd as MasterTalent;

            mData.iID = value;
            // The state starts as can-activate and is lowered by the checks below. Only
            // mData.iStatus changes here, so the node's own sprite and label wait for Status or
            // Refresh.
            mData.iStatus = 1;
            if (PlayerData.MyData.hasData(4, mData.iID))
            {
                mData.iStatus = 0;
                // 自身已激活
                if (win)
                    win.pnTalent.transform.FindChild(mData.iID.ToString()).GetComponentInChildren<UISprite>().spriteName = "bt_qiannengqiu4";
            }
            else
            {
                // 自身未激活
                var talentBase = new List<G_TalentStatus>();
                ScriptInfo.GetTalentStatus(mData.iID, talentBase);
                // Only the first table row is read, so at least one row must exist. A prerequisite
                // ID of 0 means none, and the status stays 1. A prerequisite such as 105 that the
                // player hasn't activated gives status 2.
                if (talentBase[0].iPrevID != 0)
                {
                    // 自身存在前置天赋
                    if (!PlayerData.MyData.hasData(4, talentBase[0].iPrevID))
                    {
                        // 前置天赋未激活
                        mData.iStatus = 2;
                        if (win)
                            win.pnTalent.transform.FindChild(mData.iID.ToString()).GetComponentInChildren<UISprite>().spriteName = "bt_qiannengqiu3";
                    }
                }
            }
        }
    }

    public int Status
    {
        get
        {
            return mData.iStatus;
        }
        set
        {
            mData.iStatus = value;
            var sp = GetComponentInChildren<UISprite>();
            bool hasSkill = false;
            var data = new List<G_TalentStatus>();
            ScriptInfo.GetTalentStatus(mData.iID, data);
            // hasSkill is true when any table row names a skill, and it selects the skill-node
            // sprite set.
            foreach (var ts in data)
            {
                if (ts.iSkillID != 0)
                {
                    hasSkill = true;
                    break;
                }
            }
            switch (mData.iStatus)
            {
                // 已激活
                case 0:
                    sp.spriteName = hasSkill ? "bt_qiannengqiu1_1" : "bt_qiannengqiu1";
                    lbState.text = "已激活";
                    break;
                // 可激活
                case 1:
                    sp.spriteName = hasSkill ? "bt_qiannengqiu1_3" : "bt_qiannengqiu3";
                    lbState.text = "可激活";
                    break;
                // 不可激活
                case 2:
                    // States 1 and 2 share a sprite and differ only in the label. Any other value
                    // leaves the sprite and the label as they were.
                    sp.spriteName = hasSkill ? "bt_qiannengqiu1_3" : "bt_qiannengqiu3";
                    lbState.text = "未激活";
                    break;
            }
            sp.MakePixelPerfect();
        }
    }

    public List<G_TalentStatus> getBase()
    {
        return getBase(mData.iID);
    }

    public static List<G_TalentStatus> getBase(int iTalentID)
    {
        List<G_TalentStatus> info = new List<G_TalentStatus>();
        if (ScriptInfo.GetTalentStatus(iTalentID, info) == 0)
        {
            Debug.LogError("Can't find talent");
        }
        return info;
    }

    public void Refresh()
    {
        // Reassigning the stored status reruns the setter, which replaces the selected sprite with
        // the state sprite.
        Status = Status;
    }

    public void Toggle()
    {
        var sp = GetComponentInChildren<UISprite>();
        bool hasSkill = false;
        var talentBase = new List<G_TalentStatus>();
        ScriptInfo.GetTalentStatus(mData.iID, talentBase);
        foreach (var item in talentBase)
        {
            if (item.iSkillID != 0)
            {
                hasSkill = true;
                break;
            }
        }
        // Activated nodes use one selected sprite, and states 1 and 2 both use the other.
        if (Status == 0)
        {
            sp.spriteName = hasSkill ? "bt_qiannengqiu1_2" : "bt_qiannengqiu2";
        }
        else
        {
            sp.spriteName = hasSkill ? "bt_qiannengqiu1_4" : "bt_qiannengqiu4";
        }
        sp.MakePixelPerfect();
    }

    public static string GetNameByID(int id)
    {
        List<G_TalentStatus> data = new List<G_TalentStatus>();
        // An unknown ID is logged and returns an empty name instead of reading data[0].
        if (ScriptInfo.GetTalentStatus(id, data) == 0)
        {
            Debug.LogError("Can't find talent <" + id + ">");
            return string.Empty;
        }
        G_TalentStatus talent = data[0];
        return Converter.RealTrim(ref talent.strName);
    }
}
