/*
 * The head portrait shown in a team seat, holding one TeamUserStruct. Init stores the record and,
 * for a nonzero occupation, loads that occupation's atlas into the head sprite. It then starts a
 * looping idle frame animation and applies the heraldry effect. InitData only stores the record.
 */
using UnityEngine;

public class TeamUser : Obj<TeamUserStruct>
{
    public UISprite mSpriteFrame;
    public UISprite mSpriteHead;
    public UISprite mSpriteEffect;
    public UISprite mSpriteStatus;


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Init(TeamUserStruct data)
    {
        base.Init(data);
        if (data.iOccupation != 0)
        {
            // The path repeats the occupation, so occupation 2 loads
            // "DynamicPrefabs/BattleUnit/Masters/2/ma2".
            AssetBundleLoader.LoadAtlas("DynamicPrefabs/BattleUnit/Masters/" + data.iOccupation + "/ma" + data.iOccupation, mSpriteHead, (atlas, sp) =>
            {
                sp.MakePixelPerfect();

                var ani = sp.gameObject.GetComponent<UISpriteAnimationEx>();
                // An existing animation is reused so that repeated Init calls do not stack
                // components.
                if (!ani)
                {
                    ani = sp.gameObject.AddComponent<UISpriteAnimationEx>();
                }
                ani.mFPS = 4;
                ani.m_bIsLoop = true;
                ani.namePrefix = "daiji_";
                
                ViewPlayerBaseInfo.SetHeraldryEffectType(mSpriteEffect, data.EquipedElmData);
            });
        }
    }

    public void InitData(TeamUserStruct data)
    {
        base.Init(data);
    }
}
