/*
 * A list row for one open team room. Create instantiates the row prefab and calls init with the
 * room record. init fills the shared scene card through TeamScene.Init and appends the room number
 * and occupancy. Clicking the row runs the entry checks in order and, if all pass, sends a join
 * request through SendAddRoomMessage. When no reward count is left, it asks for confirmation
 * first.
 */
using UnityEngine;
using System;

public class TeamRoomList : TeamScene
{
    private CMD_G_TeamDuplicateRoom mRoomData;

    public UILabel mLabelPeopleNum;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void init(CMD_G_TeamDuplicateRoom roomData)
    {
        mRoomData = roomData;
        base.Init(mRoomData.iSceneID, mRoomData.iDifficulty);
        // Capacity is fixed at 3, so iCount 2 shows "(2/3)" after the scene name.
        mLabelName.text = "NO." + mRoomData.iRoomID + "  " + mLabelName.text + "(" + mRoomData.iCount + "/" + 3 + ")";
    }

    void OnClick()
    {
        // Checks stop at the first failure with a toast, in this order: scene unlocked, difficulty
        // unlocked, player grade, then stamina.
        if (!TeamDuplicateData.mScenesInfo.ContainsKey(mRoomData.iSceneID))
        {
            Toast.Show("该场景您尚未开启", null, "DynamicPrefabs/UIToast/Toast");
            return;
        }
        if (((TeamDuplicateSceneData)TeamDuplicateData.mScenesInfo[mRoomData.iSceneID]).mSceneInfo.iDifficulty[mRoomData.iDifficulty] <= 0)
        {
            Toast.Show("该场景难度您尚未开启", null, "DynamicPrefabs/UIToast/Toast");
            return;
        }
        CMD_G_MasterData masterData = TownMain.GetMasterInfo();
        if (masterData.iGrade < mTeamDuplicate.iOpenGrade)
        {
            Toast.Show("等级不足", null, "DynamicPrefabs/UIToast/Toast");
            return;
        }
        // The cost is added, so it is held as a non-positive amount; stamina 5 with cost -6 gives
        // -1 and blocks entry.
        if (masterData.iStamina + mTeamDuplicate.iCostStamina < 0)
        {
            Toast.Show("体力不足", null, "DynamicPrefabs/UIToast/Toast");
            return;
        }
        if (TeamDuplicateData.mRewardCount > 0)
        {
            SendAddRoomMessage(mRoomData.iRoomID);
        }
        else
        {
            // The confirm box gets this object and the name AddRoom, which sends the same join
            // request as the direct path.
            MessageBox.Show(MessageBox.MB.CONFIRM, UILabelEx.Get("奖励次数不足，无法获得奖励，是否进入？"), gameObject, "AddRoom");
        }
    }

    public static void CreatePrefab(AssetBundleLoader.DelegateAdded finish = null)
    {
        AssetBundleLoader.LoadPrefab("DynamicPrefabs/TeamDuplicate/TeamRoomList", finish);
    }

    public static void Create(GameObject parent, CMD_G_TeamDuplicateRoom roomData = default(CMD_G_TeamDuplicateRoom), AssetBundleLoader.DelegateAdded finish = null)
    {
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/TeamDuplicate/TeamRoomList", null, (go) =>
        {
            TeamRoomList teamRoomList = go.GetComponent<TeamRoomList>();
            teamRoomList.init(roomData);

            if (finish != null)
            {
                finish(go);
            }
        });
    }

    void AddRoom()
    {
        SendAddRoomMessage(mRoomData.iRoomID);
    }

    public static void SendAddRoomMessage(int roomID)
    {
        // Marks the room state as JOIN before sending; the request carries the player's game ID
        // and the room ID.
        TeamDuplicateData.mRoomState = TeamRoomEnum.JOIN;
        CMD_G_TeamDuplicateAddRoom cmd = new CMD_G_TeamDuplicateAddRoom();
        cmd.dwUserID = PlayerInfo.m_dwGameID;
        cmd.iRoomID = roomID;
        byte[] bytes = Converter.Struct2Bytes<CMD_G_TeamDuplicateAddRoom>(cmd);
        HandleGameNetMessage.SendNetData(bytes, CMD_GAME.MAIN_G_TEAM_DUPLICATE, CMD_GAME.SUB_G_TEAMDUPLICATE_ADDROOM);
    }
}
