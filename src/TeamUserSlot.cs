/*
 * One of three team room seats holding a TeamUser. AddObj places a user and refreshes the name,
 * title, grade, power and owner/ready badge. A long press starts a drag and records the picked
 * user. Releasing over another active seat sends the whole new seating to the server instead of
 * moving objects locally, and other drops fall back to the base slot. Clicking another player's
 * seat opens a social popup, with owner options for the room owner. The static selection fields
 * are shared by all seats and reset whenever a seat wakes.
 */
using UnityEngine;

public class TeamUserSlot : Slot<TeamUser, TeamUserStruct>
{
    protected const float clickDuration = 0.2f;
    private readonly string[] statusSprites = { "win_hongtiao", "win_lantiao" };

    // 长按住进行拖放
    public UILabel mLabelName;
    public UISprite mSpriteHead;
    public UILabel mLabelGrade;
    public Number mNumberGrade;
    public UILabel mLabelPowerValue;
    public GameObject mGoStatus;
    public GameObject mGoUserInfo;
    public UISprite mTitleSprite;
    protected bool bClicked = false;
    protected float clickTime = 0;
    /// <summary>
    /// Hides the base selectID and holds the position order of the seat being dragged, -1 when
    /// none.
    /// </summary>
    new public static int selectID = -1;
    /// <summary>
    /// Both hold seat orders after a swap request; mSrcID briefly holds a user ID between long
    /// press and release.
    /// </summary>
    public static uint mDstID;
    public static uint mSrcID;

    void Awake()
    {
        dragObj = gameObject.AddComponent<UIDragObject>();
        gameObject.AddComponent<Longpress>();
        // With no drag effect, no momentum and a zero scale, the UIDragObject does not move the
        // seat itself.
        dragObj.dragEffect = UIDragObject.DragEffect.None;
        // 停止移动
        dragObj.momentumAmount = 0;
        // 立即停止
        dragObj.scale = Vector3.zero;

        // Dragging starts only on a long press, which leaves short taps for OnClick.
        MvToggle = MoveToggle.OnLongpressed;
        ObjPosition = new Vector3(0, 14, 0);

        // These statics are shared by every seat, so each waking seat resets them.
        selectID = -1;
        mDstID = 33;
        mSrcID = 33;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    new public void Reset()
    {
        GetDragging = null;
    }

    public void InterfaceInit(TeamUserStruct data)
    {
        mLabelName.text = data.cUserName;
        if (data.iTitleId != 0)
        {
            mTitleSprite.gameObject.SetActive(true);
            // Title atlases are named by ID, so title 5 loads "Atlas/UI/UITitle_5"; ID 0 hides the
            // title.
            AssetBundleLoader.LoadAtlas(string.Format("Atlas/UI/UITitle_{0}",data.iTitleId), mTitleSprite, (atlas, sp) =>
            {
                sp.MakePixelPerfect();
            });
        }
        else
        {
            mTitleSprite.gameObject.SetActive(false);
        }
        mNumberGrade.SetValue(data.iGrade + "");
        mLabelPowerValue.text = UILabelEx.Get("战斗力:") + data.iFightingPower;
        // ReadyInit needs Obj already set, which AddObj ensures by calling base.AddObj first.
        ReadyInit();
    }

    public void ReadyInit()
    {
        TeamUserStruct data = Obj.Data;
        UISprite sprite = mGoStatus.transform.FindChild("Background").GetComponent<UISprite>();
        UILabel label = mGoStatus.transform.FindChild("Label").GetComponent<UILabel>();
        // The owner badge takes priority: an owner shows the red owner badge even when marked
        // ready, and only non-owners can show the blue ready badge.
        if (data.isRoomOnwer)
        {
            mGoStatus.SetActive(true);
            sprite.spriteName = statusSprites[0];
            label.text = UILabelEx.Get("房主");
        }
        else if (Obj.Data.status == (int)ENUM_TeamDuplicate.TEAMDUPLICATE_READY)
        {
            mGoStatus.SetActive(true);
            sprite.spriteName = statusSprites[1];
            label.text = UILabelEx.Get("准备");
        }
        else
        {
            mGoStatus.SetActive(false);
        }
    }

    public void SetReady(int order)
    {
        // 获取用户准备状态
        ENUM_TeamDuplicate status = (ENUM_TeamDuplicate)TeamDuplicateData.mTeamRoomData.mRoomInfo.iStatus[order];
        TeamUserStruct teamUserStruct;
        TeamUser user = new TeamUser();
        // 如果已经初始化
        if (Obj != null)
        {
            user = Obj;
        }
        // 如果没有初始化且是被拖动的
        else if (Unit.goTemp != null)
        {
            // While the seat's user is being dragged, its TeamUser lives on the dragged copy, so
            // the status is updated there.
            user = Unit.goTemp.GetComponentInChildren<TeamUser>();
            if (user == null)
            {
                return;
            }
        }
        // The status read from the room record at this seat's order is written in, and Init is
        // re-run so the record and head art refresh.
        teamUserStruct = user.Data;
        teamUserStruct.status = (int)status;
        user.Init(teamUserStruct);
    }

    protected override void OnClick()
    {
        if (Obj == null)
        {
            return;
        }
        // Empty seats and the player's own seat do nothing on click.
        if (Obj.Data.dwUserID == PlayerInfo.m_dwGameID)
        {
            return;
        }
        CMD_G_FriendData friend = new CMD_G_FriendData();
        friend.dwUserID = PlayerInfo.m_dwGameID;
        friend.dwF_UID = Obj.Data.dwUserID;
        friend.cF_NickName = Obj.Data.cUserName;
        friend.iF_Grade = Obj.Data.iGrade;
        friend.iF_Occupation = Obj.Data.iOccupation;
        // The room owner gets the owner popup type; other players get the plain one.
        if (TeamDuplicateData.mTeamRoomData.mIsRoomOnwer)
        {
            PopupButtons.Show(SocialType.TeamUserOnwer, friend, gameObject);
        }
        else
        {
            PopupButtons.Show(SocialType.TeamUser, friend, gameObject);
        }
    }

    public override string strObj
    {
        get
        {
            return "DynamicPrefabs/TeamDuplicate/TeamUser";
        }
    }

    protected override void OnLongpress()
    {
        // An empty seat records user ID 0, and selectID then gets that user's position order.
        mSrcID = Obj == null ? 0 : Obj.Data.dwUserID;
        selectID = TeamDuplicateData.mTeamRoomData.GetPositionOrder(mSrcID);
        base.OnLongpress();
    }

    protected override void ReleaseItem(TeamUser myIt, Collider col)
    {
        // Resets the drag scale so the seat stays in place for the next drag.
        gameObject.GetComponent<UIDragObject>().scale = Vector3.zero;
        GameObject go = col == null ? null : col.gameObject;
        TeamUserSlot slot = go == null ? null : go.GetComponent<TeamUserSlot>();
        // Only a different, active seat triggers a swap; any other drop is handled by the base
        // slot.
        if (slot != null && slot != this && slot.bActivate)
        {
            // The dragged copy is removed and the room state set to POSITION; no seat is changed
            // locally here.
            GameObject.Destroy(myIt.gameObject);
            TeamDuplicateData.mRoomState = TeamRoomEnum.POSITION;
            int dstOrder;
            // Seats must be named by their order; a non-numeric name leaves dstOrder at 0.
            int.TryParse(go.name, out dstOrder);
            int srcOrder = TeamDuplicateData.mTeamRoomData.GetPositionOrder(myIt.Data.dwUserID);
            // newOrder maps each position to the old position whose user moves there. Moving src 0
            // to dst 2 gives {2,1,0}, so positions 0 and 2 trade users and position 1 keeps its
            // user.
            int[] newOrder = { 0, 1, 2 };
            newOrder[dstOrder] = srcOrder;
            newOrder[srcOrder] = dstOrder;
            mDstID = (uint)dstOrder;
            mSrcID = (uint)srcOrder;
            Debug.Log("交换位置：" + srcOrder + "---" + dstOrder);
            CMD_G_TeamDuplicatePos cmd = new CMD_G_TeamDuplicatePos();
            cmd.dwUserID = PlayerInfo.m_dwGameID;
            cmd.dwUserPos = new uint[3];
            for (int i = 0; i < 3; ++i)
            {
                Debug.Log(TeamDuplicateData.mTeamRoomData.mRoomInfo.UserInfo[newOrder[i]].dwUserID);
                cmd.dwUserPos[i] = TeamDuplicateData.mTeamRoomData.mRoomInfo.UserInfo[newOrder[i]].dwUserID;
            }
            cmd.iRoomID = TeamDuplicateData.mTeamRoomData.mRoomInfo.iRoomID;
            byte[] bytes = Converter.Struct2Bytes<CMD_G_TeamDuplicatePos>(cmd);
            HandleGameNetMessage.SendNetData(bytes, CMD_GAME.MAIN_G_TEAM_DUPLICATE, CMD_GAME.SUB_G_TEAMDUPLICATE_POS);
        }
        else
        {
            base.ReleaseItem(myIt, col);
        }
    }

    public override void AddObj(TeamUserStruct data, GameObject parent = null)
    {
        base.AddObj(data, parent);
        // Labels are refreshed only when the user is placed in this seat itself.
        if (parent == null || parent == gameObject)
        {
            InterfaceInit(data);
        }
    }

    public static void SwapItem(TeamUserSlot srcSlot, TeamUserSlot dstSlot)
    {

    }
}
