/*
 * Shows one daily quest by joining its live progress with its static table row into a label and an
 * icon. It keeps its own static pressed entry and routes GetPressed to it, so toggling a quest
 * only untoggles the last pressed quest, not a pressed Unit of another type.
 */
using UnityEngine;

public class QuestEntry : Unit
{
    public const float width = 215;
    public const float height = 85;

    static Unit mPressed;
    CMD_G_DailyQuestData mData;

    public static new Unit goPressed
    {
        get
        {
            return mPressed;
        }

        protected set
        {
            mPressed = value;
        }
    }

    public override Unit GetPressed
    {
        get
        {
            return goPressed;
        }

        protected set
        {
            goPressed = value;
        }
    }

    public CMD_G_DailyQuestData Quest
    {
        get
        {
            return mData;
        }
    }

    void Start()
    {
        // Lets a drag on the entry scroll the draggable panel on its parent.
        gameObject.AddComponent<UIDragPanelContents>().draggablePanel = transform.parent.GetComponent<UIDraggablePanel>();
    }

    void Update()
    {
    }

    void OnClick()
    {
        Toggle(true, string.Empty);
    }

    public G_DailyQuest Base
    {
        get
        {
            // Each read does a fresh table lookup by quest ID, which is why Init keeps the row in
            // a local.
            var data = new G_DailyQuest();
            ScriptInfo.GetDailyQuestData(mData.iQuestID, ref data);
            return data;
        }
    }

    public void Init(CMD_G_DailyQuestData data)
    {
        mData = data;
        var attr = Base;
        // A finish count of zero falls back to the table's completion count. Progress above the
        // finish count is clamped, so 7/5 logs an error and shows 5/5.
        if (mData.iFinish == 0) mData.iFinish = attr.iCompleteTimes;
        if (mData.iCurrent > mData.iFinish)
        {
            Debug.LogError("Quest Data exception [" + mData.iQuestID + "]" + mData.iCurrent + "/" + mData.iFinish);
            mData.iCurrent = mData.iFinish;
        }
        lbQuest.text = (UILabelEx.Get(Converter.RealTrim(ref attr.szSubQuestName)) + '\n' + UILabelEx.Get(Converter.RealTrim(ref attr.szSubQuestDesc)) + '\n' + mData.iCurrent + '/' + mData.iFinish
            + '(' + UILabelEx.Get("活跃度") + '+' + attr.iActiveReward + ')');
        spIcon.spriteName = "mi_" + attr.iIconID;
    }

    public UISprite spIcon;
    public UILabel lbQuest;
}
