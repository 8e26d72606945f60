 /*
  * Help window with up to four category tabs and eight topic buttons. InitDisplay shows the tabs
  * whose main IDs ScriptInfo reports, then opens the first category. Choosing a category rebuilds
  * the topic buttons from its sub IDs and selects the first one. Choosing a topic fills the
  * description from that topic's help record. mCurButtonType holds the open category, so topic
  * clicks can find the right record.
  */
 using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class NewHelp : MasterWnd
{
    
    public UIButton[] mTopButtonList;
    public GameObject mPlayKindBtn;
    public GameObject mBuildingBtn;
    public GameObject mFightBtn;
    public GameObject mOtherBtn;
    public UILabel mLbDesc;
    public GameObject mObjDescInfo;
    public GameObject mObjButtonList;

    /// <summary>
    /// The category whose topics are listed; UpDateDisPlay sets it and PublicOnClick reads it.
    /// </summary>
    private MainButtonId mCurButtonType;

    /// <summary>
    /// Click handler name for each topic button, keyed by its index in mTopButtonList; Start
    /// registers these, so button 0 calls OnClickButton1.
    /// </summary>
    private XMap<int , string > FunNameMap = new XMap<int, string>
    {
        { 0, "OnClickButton1" },
        { 1, "OnClickButton2" },
        { 2, "OnClickButton3" },
        { 3, "OnClickButton4" },
        { 4, "OnClickButton5" },
        { 5, "OnClickButton6" },
        { 6, "OnClickButton7" },
        { 7, "OnClickButton8" }
    };
    
    /// <summary>
    /// Fetches up to eight main IDs and shows the matching tab for each. A zero or negative ID ends
    /// the list, and unknown IDs are ignored. The PlayKind category is opened whether or not its
    /// tab was shown.
    /// </summary>
    protected override IEnumerator InitDisplay()
    {
        int[] MainIdList = new int[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
        int MainIdNum = NewHelpSpace.GetAllMainId(ref MainIdList);

        for (int i = 0; i < MainIdNum; ++i)
        {
            if (MainIdList[i] <= 0)
            {
                break;
            }
            switch ((MainButtonId)MainIdList[i])
            {
                case MainButtonId.MainButton_PlayKind:
                    mPlayKindBtn.SetActive(true);
                    break;
                case MainButtonId.MainButton_Building:
                    mBuildingBtn.SetActive(true);
                    break;
                case MainButtonId.MainButton_Fight:
                    mFightBtn.SetActive(true);
                    break;
                case MainButtonId.MainButton_Other:
                    mOtherBtn.SetActive(true);
                    break;
                default:
                    break;
            }
        }

        ChangeMainBtnBg(MainButtonId.MainButton_PlayKind);
        UpDateDisPlay(MainButtonId.MainButton_PlayKind);
        mCurButtonType = MainButtonId.MainButton_PlayKind;

        yield return null;
    }

    /// <summary>
    /// Registers a click message on each topic button; FunNameMap only has entries for indexes 0 to
    /// 7.
    /// </summary>
    void Start()
    {
        int index = 0;
        foreach (UIButton item in this.mTopButtonList)
        {
            GlobalMethod.RegistObjectMessage(item.gameObject, this.gameObject, FunNameMap[index], UIButtonMessage.Trigger.OnClick, true);
            ++index;
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Each of the four tab handlers highlights its own tab and lists that tab's topics.
    /// </summary>
    void OnClickPlayKind()
    {
        ChangeMainBtnBg(MainButtonId.MainButton_PlayKind);
        UpDateDisPlay(MainButtonId.MainButton_PlayKind);
    }

    void OnClickBuilding()
    {
        ChangeMainBtnBg(MainButtonId.MainButton_Building);
        UpDateDisPlay(MainButtonId.MainButton_Building);
    }

    void OnClickFight()
    {
        ChangeMainBtnBg(MainButtonId.MainButton_Fight);
        UpDateDisPlay(MainButtonId.MainButton_Fight);
    }

    void OnClickOther()
    {
        ChangeMainBtnBg(MainButtonId.MainButton_Other);
        UpDateDisPlay(MainButtonId.MainButton_Other);
    }

    /// <summary>
    /// Resets every active tab to the unselected sprite "bt_biaoqian2" with its foreground hidden,
    /// then marks the chosen tab with "bt_biaoqian1" and shows its foreground. The child lookups
    /// run for all four tabs, so each tab must have its Bg and Fg children even when it is
    /// inactive.
    /// </summary>
    private void ChangeMainBtnBg(MainButtonId buttonType)
    {
        UISprite PlayKindSp = mPlayKindBtn.transform.Find("PlayKindBg").GetComponent<UISprite>();
        UISprite BuildingSp = mBuildingBtn.transform.Find("BuildingBg").GetComponent<UISprite>();
        UISprite FightSp = mFightBtn.transform.Find("FightBg").GetComponent<UISprite>();
        UISprite OtherSp = mOtherBtn.transform.Find("OtherBg").GetComponent<UISprite>();

        GameObject PlayKindObj = mPlayKindBtn.transform.Find("PlayKindFg").gameObject;
        GameObject BuildingObj = mBuildingBtn.transform.Find("BuildingFg").gameObject;
        GameObject FightObj = mFightBtn.transform.Find("FightFg").gameObject;
        GameObject OtherObj = mOtherBtn.transform.Find("OtherFg").gameObject;

        if (mPlayKindBtn.activeInHierarchy)
        {
            PlayKindSp.spriteName = "bt_biaoqian2";
            // MakePixelPerfect resizes the sprite to match its new image.
            PlayKindSp.MakePixelPerfect();
            PlayKindObj.SetActive(false);
        }
        if (mBuildingBtn.activeInHierarchy)
        {
            BuildingSp.spriteName = "bt_biaoqian2";
            BuildingSp.MakePixelPerfect();
            BuildingObj.SetActive(false);
        }
        if (mFightBtn.activeInHierarchy)
        {
            FightSp.spriteName = "bt_biaoqian2";
            FightSp.MakePixelPerfect();
            FightObj.SetActive(false);
        }
        if (mOtherBtn.activeInHierarchy)
        {
            OtherSp.spriteName = "bt_biaoqian2";
            OtherSp.MakePixelPerfect();
            OtherObj.SetActive(false);
        }

        switch (buttonType)
        {
            case MainButtonId.MainButton_PlayKind:
                PlayKindSp.spriteName = "bt_biaoqian1";
                PlayKindSp.MakePixelPerfect();
                PlayKindObj.SetActive(true);
                break;
            case MainButtonId.MainButton_Building:
                BuildingSp.spriteName = "bt_biaoqian1";
                BuildingSp.MakePixelPerfect();
                BuildingObj.SetActive(true);
                break;
            case MainButtonId.MainButton_Fight:
                FightSp.spriteName = "bt_biaoqian1";
                FightSp.MakePixelPerfect();
                FightObj.SetActive(true);
                break;
            case MainButtonId.MainButton_Other:
                OtherSp.spriteName = "bt_biaoqian1";
                OtherSp.MakePixelPerfect();
                OtherObj.SetActive(true);
                break;
            default:
                break;
        }  
    }

    /// <summary>
    /// Scrolls the topic list back to the start, then shows the first SubIdNum of the eight
    /// buttons, each labelled with its help record's name. For example, three sub IDs show buttons
    /// 0 to 2 and hide 3 to 7. mTopButtonList must hold at least eight buttons. The description is
    /// cleared, and the first topic is then selected.
    /// </summary>
    private void UpDateDisPlay(MainButtonId buttonType)
    {
        mObjButtonList.GetComponent<UIDraggablePanel>().ResetPosition();
        Int32[] SubIdList = new Int32[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
        int SubIdNum = NewHelpSpace.GetAllSubId(buttonType, ref SubIdList);

        for (int i = 0; i < 8; ++i)
        {
            mTopButtonList[i].gameObject.SetActive(false);
            if (i < SubIdNum)
            {
                int HelpInfoID = 0;
                // Uses two lookups: the category and sub ID give a help info ID, and that ID gives
                // the record holding the name and descriptions.
                ScriptInfo.G_GetHelpInfoId((int)buttonType, SubIdList[i], ref HelpInfoID);
                G_HelpInfo CurHelpInfo = new G_HelpInfo();
                ScriptInfo.G_GetHelpInfo(HelpInfoID, ref CurHelpInfo);
                string strName = ChatInput.BytesToString(CurHelpInfo.cName);

                mTopButtonList[i].gameObject.SetActive(true);
                mTopButtonList[i].gameObject.GetComponentInChildren<UILabel>().text = strName;
                mTopButtonList[i].gameObject.GetComponentInChildren<UISlicedSprite>().spriteName = "bt_cheng";
            }
        }
        
        mLbDesc.text = "";
        mCurButtonType = buttonType;
        // With no sub IDs, this still selects index 0, whose sub ID is the zero from the freshly
        // filled array.
        PublicOnClick(0);
    }

    /// <summary>
    /// Each of the eight handlers forwards its zero-based button index.
    /// </summary>
    void OnClickButton1()
    {
        PublicOnClick(0);
    }

    void OnClickButton2()
    {
        PublicOnClick(1);
    }

    void OnClickButton3()
    {
        PublicOnClick(2);
    }

    void OnClickButton4()
    {
        PublicOnClick(3);
    }
    
    void OnClickButton5()
    {
        PublicOnClick(4);
    }

    void OnClickButton6()
    {
        PublicOnClick(5);
    }

    void OnClickButton7()
    {
        PublicOnClick(6);
    }

    void OnClickButton8()
    {
        PublicOnClick(7);
    }

    /// <summary>
    /// Re-reads the current category's sub IDs and loads the record for the one at index. Its nine
    /// description fields are shown joined by newlines, so empty fields still leave blank lines.
    /// The chosen button turns "bt_huang", and the other listed buttons turn "bt_cheng".
    /// </summary>
    private void PublicOnClick(int index)
    {
        // The description scroll returns to the top for each new topic.
        mObjDescInfo.GetComponent<UIDraggablePanel>().ResetPosition();
        Int32[] SubIdList = new Int32[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
        int SubIdNum = NewHelpSpace.GetAllSubId(mCurButtonType, ref SubIdList);

        int HelpInfoID = 0;
        ScriptInfo.G_GetHelpInfoId((int)mCurButtonType, SubIdList[index], ref HelpInfoID);
        G_HelpInfo CurHelpInfo = new G_HelpInfo();
        ScriptInfo.G_GetHelpInfo(HelpInfoID, ref CurHelpInfo);

        string strDesc1 = ChatInput.BytesToString(CurHelpInfo.cDesc1);
        string strDesc2 = ChatInput.BytesToString(CurHelpInfo.cDesc2);
        string strDesc3 = ChatInput.BytesToString(CurHelpInfo.cDesc3);
        string strDesc4 = ChatInput.BytesToString(CurHelpInfo.cDesc4);

        string strDesc5 = ChatInput.BytesToString(CurHelpInfo.cDesc5);
        string strDesc6 = ChatInput.BytesToString(CurHelpInfo.cDesc6);
        string strDesc7 = ChatInput.BytesToString(CurHelpInfo.cDesc7);
        string strDesc8 = ChatInput.BytesToString(CurHelpInfo.cDesc8);
        string strDesc9 = ChatInput.BytesToString(CurHelpInfo.cDesc9);

        mLbDesc.text = strDesc1 + "\n" + strDesc2 + "\n" + strDesc3 + "\n" + strDesc4 + "\n" + strDesc5 + "\n" + strDesc6 + "\n" + strDesc7 + "\n" + strDesc8 + "\n" + strDesc9; 
        
        for (int i = 0; i < SubIdNum; ++i)
        {
            mTopButtonList[i].gameObject.GetComponentInChildren<UISlicedSprite>().spriteName = "bt_cheng";
            if (i == index)
            {
                mTopButtonList[i].gameObject.GetComponentInChildren<UISlicedSprite>().spriteName = "bt_huang";
            }
        }
    }
}
