/*
 * An invite window listing friends or clan members for a team room. Start requests fresh online
 * status, remembers the list's initial scroll position and clip range, and wires the tab buttons.
 * UpdateDisplay with no argument rebuilds the list through the ListInit coroutine, and with a user
 * ID it marks that row as invited. Tabs switch between the friend and clan sources, or send an
 * auto-match request and close the window. Show records the room, scene and difficulty in static
 * fields once the window exists. The guide arrow stays paused for the window's lifetime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WndInvite : WndBase
{
    public SocialType mType = SocialType.InviteFriendFighting;
    /// <summary>
    /// These are static, so they hold the values from the last Show and are shared by every invite
    /// window.
    /// </summary>
    public static int mRoomID;
    public static int mSceneID;
    public static int mDifficulty;
    public GameObject mUserList;
    public GameObject[] mButtonsUp;

    /// <summary>
    /// Maps each listed user ID to its InviteList row so that UpdateDisplay can find it.
    /// </summary>
    XMap<uint, object> mInviteList = new XMap<uint, object>();
    private Vector3 mUserListPos;
    private Vector4 mUserListClipRange;

    private readonly string[] mButtonUpSpriteName = { "bt_cheng", "bt_huang" };

    void Awake()
    {
        // Paired with GuideArrow.Continue in OnDestroy.
        GuideArrow.Pause();
    }

    // Use this for initialization
    void Start()
    {
        SocialData.SendUpdateStatus();
        // Captured once so that each rebuild can restore the scroll position and clip range.
        mUserListPos = mUserList.transform.localPosition;
        mUserListClipRange = mUserList.GetComponent<UIPanel>().clipRange;
        InterfaceInit();
    }

    // Update is called once per frame
    void Update()
    {

    }

    protected override void OnDestroy()
    {
        GuideArrow.Continue();
        base.OnDestroy();
    }

    void InterfaceInit()
    {
        foreach (var item in mButtonsUp)
        {
            GlobalMethod.RegistObjectMessage(item, gameObject, "ButtonChangeType");
        }
    }

    IEnumerator ListInit()
    {
        // Waits a frame before clearing and rebuilding.
        yield return 1;
        mInviteList.Clear();
        UserList.mSelectUserList = null;
        GlobalMethod.DestroyChildren(mUserList.transform);
        // Restores the scroll state captured in Start so a rebuilt list begins from its initial
        // scroll position.
        mUserList.transform.localPosition = mUserListPos;
        mUserList.GetComponent<UIPanel>().clipRange = mUserListClipRange;
        // 获取好友数据
        XMap<uint, object> friendsData = new XMap<uint, object>();
        // Any type other than friends or clan leaves the source empty, which gives an empty list.
        switch (mType)
        {
            case SocialType.InviteFriendFighting:
                friendsData = SocialData.mFriends;
                break;
            case SocialType.InviteTeamFighting:
                friendsData = SocialData.mClan;
                break;
        }
        // 根据在线状态分类
        XMap<uint, object>[] idToNames = { new XMap<uint, object>(), new XMap<uint, object>() };
        foreach (KeyValuePair<uint, object> userData in friendsData)
        {
            // Users are bucketed by iF_Status, which must be 0 or 1; only bucket 1 is listed,
            // sorted by the pinyin of the nickname.
            idToNames[((CMD_G_FriendData)userData.Value).iF_Status].Add(userData.Key, ((CMD_G_FriendData)userData.Value).cF_NickName);
        }
        int count = 0;
        List<System.ValueType> idList = WndSocial.SortPinYin(idToNames[1]);
        for (int i = 0; i < idList.Count; ++i)
        {
            uint id = (uint)idList[i];
            GameObject goUser = AssetBundleLoader.AddChild("DynamicPrefabs/TeamDuplicate/InviteList", mUserList);
            goUser.name = ((CMD_G_FriendData)friendsData[id]).dwF_UID.ToString();
            InviteList inviteList = goUser.GetComponent<InviteList>();
            inviteList.Create(mType, (CMD_G_FriendData)friendsData[id], true);
            // Rows stack 60 apart from y -25, so the third row (count 2) sits at y -145.
            goUser.transform.localPosition = new Vector3(233f, -25 - count * 60, 0);
            count++;
            mInviteList.Add(id, inviteList);
            // One row is added per frame.
            yield return 1;
        }
        // Dragging is enabled only when there are more than 6 rows.
        mUserList.GetComponent<UIDraggablePanel>().enabled = count > 6 ? true : false;
    }

    public override void UpdateDisplay(object obj = null)
    {
        if (obj != null)
        {
            uint id = (uint)obj;
            // The row's button named "0" becomes a text label with its collider off, so the same
            // user cannot be invited twice from this list.
            Transform button = ((InviteList)mInviteList[id]).mButtons.transform.FindChild("0");
            button.GetComponentInChildren<UILabel>().text = "已邀请";
            button.GetComponentInChildren<UILabel>().gameObject.SetActive(true);
            button.GetComponentInChildren<UISprite>().gameObject.SetActive(false);
            button.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            InterfaceInit();
            AssetBundleLoader.LoadPrefab("DynamicPrefabs/TeamDuplicate/InviteList", (go) =>
            {
                // A rebuild still adding rows stops, so the new one starts from an empty list.
                StopAllCoroutines();
                StartCoroutine(ListInit());
            });
        }
    }

    void ButtonChangeType(GameObject go)
    {
        int type = 0;
        // Tab buttons must be named by their SocialType value, and a non-numeric name gives 0.
        // Pressing the active tab again does nothing, not even the sound.
        int.TryParse(go.name, out type);
        if (mType == (SocialType)type)
        {
            return;
        }
        AudioMain.PlaySoundAudio(AudioMain.AUDIO_NAME_TAG_SHIFT, AudioMain.STYLE.New);
        mType = (SocialType)type;
        if (mType == SocialType.InviteAuto)
        {
            // With 3 or more users the window closes with a toast; otherwise the auto-match
            // request is sent and the window also closes.
            if(TeamDuplicateData.mTeamRoomData.GetTeamUserNum()>=3)
            {
                Destroy(gameObject);
                Toast.Show("房间人数已满，无法自动匹配", null, "DynamicPrefabs/UIToast/Toast");
                return;
            }
            CMD_G_TeamDuplicateAutoMatch cmd = new CMD_G_TeamDuplicateAutoMatch();
            cmd.dwUserID = PlayerInfo.m_dwGameID;
            byte[] bytes = Converter.Struct2Bytes<CMD_G_TeamDuplicateAutoMatch>(cmd);
            HandleGameNetMessage.SendNetData(bytes, CMD_GAME.MAIN_G_TEAM_DUPLICATE, CMD_GAME.SUB_G_TEAMDUPLICATE_AUTOMATCH);
            Destroy(gameObject);
        }
        else
        {
            foreach (var item in mButtonsUp)
            {
                // All tabs get the unselected sprite, then the pressed one gets the highlighted
                // sprite.
                item.transform.FindChild("Background").GetComponent<UISprite>().spriteName = mButtonUpSpriteName[0];
            }
            go.transform.FindChild("Background").GetComponent<UISprite>().spriteName = mButtonUpSpriteName[1];
            // 根据类型获取数据
            if (mType == SocialType.InviteFriendFighting)
            {
                // The friend tab only requests a status update here, while the clan tab rebuilds
                // at once when GetClanData returns true.
                SocialData.SendUpdateStatus();
            }
            else if (mType == SocialType.InviteTeamFighting)
            {
                if (btEntrySocial.GetClanData())
                {
                    UpdateDisplay();
                }
            }
        }
    }

    public static void Show(int roomID, int sceneID, int difficulty, GameObject parent = null, AssetBundleLoader.DelegateFinish func = null)
    {
        // Falls back to the master window as parent when none is given.
        if (parent == null && MasterWnd.Wnd != null)
        {
            parent = MasterWnd.Wnd.gameObject;
        }
        WndBase.Create("TeamDuplicate/WndInvite", parent, (go) =>
        {
            WndInvite wnd = go.GetComponent<WndInvite>();
            mRoomID = roomID;
            mSceneID = sceneID;
            mDifficulty = difficulty;

            if (func != null)
            {
                func(wnd);
            }
        });
    }
}
