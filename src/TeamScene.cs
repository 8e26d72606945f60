/*
 * Base card for a team duplicate scene. Init records the scene and difficulty and fills the
 * background, name, grade/difficulty and recommended power labels. Every value comes from
 * mTeamDuplicate, which looks up the table entry for the stored scene and difficulty. Those two
 * fields must therefore be set before it is read.
 */
using UnityEngine;

public class TeamScene : MonoBehaviour
{

    public UISprite mSpriteBackground;
    public UILabel mLabelName;
    public UILabel mLabelGrade;
    public UILabel mLabelPowerValue;

    protected int mSceneID;
    protected int mDifficulty;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public virtual void Init(int sceneID,int difficulty)
    {
        mSceneID = sceneID;
        mDifficulty = difficulty;
        // Backgrounds alternate by scene ID parity: scene 3 gives "win_fuben2" and scene 4 gives
        // "win_fuben1".
        mSpriteBackground.spriteName = "win_fuben" + (mSceneID % 2+1);
        mLabelName.text = "[692A00]" + UILabelEx.Get(ChatInput.BytesToString(mTeamDuplicate.cSceneName)) + "[-]";
        // The yellow [FFFF00] tag is used for any difficulty above 0, the green one otherwise.
        mLabelGrade.text = "[FFEEAC]LV." + mTeamDuplicate.iOpenGrade + "[-]" + (difficulty > 0 ? "[FFFF00](" + UILabelEx.Get("精英") + ")[-]" : "[00FF00](" + UILabelEx.Get("普通") + ")[-]");
        mLabelPowerValue.text = "[FFEEAC]" + UILabelEx.Get("推荐战斗力：") + mTeamDuplicate.iPowerValue + "[-]";
    }

    #region get
    public G_TeamDuplicate mTeamDuplicate
    {
        get
        {
            // A fresh entry is built and filled on each read, so each use in Init repeats the
            // lookup.
            G_TeamDuplicate team = new G_TeamDuplicate();
            ScriptInfo.GetTeamDuplicate(mSceneID, mDifficulty, ref team);
            return team;
        }
    }
    #endregion
}
