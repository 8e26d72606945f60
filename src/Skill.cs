/*
 * Shows one skill icon: once the skill icon atlas loads, the sprite is chosen from the skill table
 * row for the current data and scaled to 62 by 62.
 */
using System;
using UnityEngine;

public class Skill : BaseObj
{
    public const string Prefab = "DynamicPrefabs/UIUnit/Skill";

    public const float Width = 62;
    public const float Height = 62;

    public UISprite spIcon;
    public int depTalentID;

    /// <summary>
    /// With no value set, a default CMD_G_SkillData is returned, so its ID is 0.
    /// </summary>
    public CMD_G_SkillData Data { get { return Val != null ? (CMD_G_SkillData)Val : new CMD_G_SkillData(); } }

    public G_SkillMain getBase()
    {
        var info = new G_SkillMain();
        // A missing row is only logged; the default G_SkillMain is still returned.
        if (ScriptInfo.GetSkillMain(Data.iID, ref info) != 1)
            Debug.LogError("Skill <" + Data.iID + "> NOT exist!");
        return info;
    }

    public override void Init(ValueType data)
    {
        base.Init(data);

        AssetBundleLoader.LoadAtlas("DynamicPrefabs/Icon/ICOSkill", spIcon, (UIAtlas atlas, UISprite sp) =>
        {
            sp.spriteName = "sk_" + getBase().iIcon;
            sp.transform.localScale = new Vector3(Width, Height, 1);
        });
    }
}
