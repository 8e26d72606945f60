/*
 * A player info panel. Create instantiates its prefab and passes name, occupation, grade and power
 * to Init, which fills the labels. The head atlas and heraldry effect are set only for a nonzero
 * occupation. The optional number display shows the grade alongside the coloured grade label.
 */
using UnityEngine;

public class TeamUserInfo : MonoBehaviour
{
    public UILabel mLabelName;
    public UISprite mSpriteHead;
    public UISprite mSpriteEffect;
    public UILabel mLabelGrade;
    public Number mNumberGrade;
    public UILabel mLabelPowerValue;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init(string name,int occupation,int grade,int powerValue)
    {
        mLabelName.text = name;
        if (occupation != 0)
        {
            // Uses the same per-occupation atlas path as TeamUser; occupation 3 gives
            // "DynamicPrefabs/BattleUnit/Masters/3/ma3".
            AssetBundleLoader.LoadAtlas("DynamicPrefabs/BattleUnit/Masters/" + occupation + "/ma" + occupation, mSpriteHead, (atlas, sp) =>
            {
                sp.MakePixelPerfect();
            });
            ViewPlayerBaseInfo.SetHeraldryEffectType(mSpriteEffect, occupation);
        }
        mLabelGrade.text = "[692A00]" + grade.ToString() + "[-]";
        // The number display is skipped when it is not assigned on the prefab.
        if (mNumberGrade != null)
        {
            mNumberGrade.SetValue(grade.ToString());
        }
        mLabelPowerValue.text = UILabelEx.Get("战斗力:") + powerValue;
    }

    public static void Create(GameObject parent, string name, int occupation, int grade,int powerValue)
    {
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/TeamDuplicate/TeamUserInfo", null, (go) =>
        {
            TeamUserInfo userInfo = go.GetComponent<TeamUserInfo>();
            userInfo.Init(name, occupation, grade, powerValue);
        });
    }
}
