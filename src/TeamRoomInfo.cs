/*
 * Shows the current team room's card: the shared scene card that TeamScene.Init fills, prefixed
 * with the room number, plus a drop list and owner-only controls. The drop list uses the active
 * reward record when it has a reward ID, and otherwise the duplicate's cost reward group. Only the
 * room owner gets a working scene button. That button marks the room as changing scene and opens
 * the team map panel, so a scene picked there is sent as a room change.
 */
using UnityEngine;

public class TeamRoomInfo : TeamScene
{

    public GameObject mButtonScene;
    public DropType mDropList;
    public UILabel mLabelRoomID;
    public UILabel mLabelTips;
    public UISprite mSpriteFrame;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Init(int sceneID,int difficulty)
    {
        base.Init(sceneID, difficulty);
        // base.Init must run first because it writes the scene name, and this line then prefixes
        // it; room 12 gives "NO.12  " before the name.
        mLabelName.text = "NO." + TeamDuplicateData.mTeamRoomData.mRoomInfo.iRoomID + "  " + mLabelName.text;

        CMD_G_ActiveRewardUpdate rewardData = PlayerData.GlobalData.GetData<CMD_G_ActiveRewardUpdate>(PlayerData.DYN_VALUE.VT_REWARD, mTeamDuplicate.iActiveRewardID);
        if (rewardData.iRewardID != 0)
        {
            mDropList.DropTypeInitByArray(rewardData.aItemID, true);
        }
        else
        {
            G_CostRewardGroup reward = FightTeamStructs.GetCostRewardGroup(mTeamDuplicate.iRewardID);
            mDropList.DropTypeInit(reward.iItemGroup1, true);
        }

        mLabelTips.gameObject.SetActive(TeamDuplicateData.mTeamRoomData.mIsRoomOnwer);
        if (TeamDuplicateData.mTeamRoomData.mIsRoomOnwer)
        {
            GlobalMethod.RegistObjectMessage(mButtonScene, gameObject, "ButtonScene");
            // The frame height follows whether the tips label is shown: 80 for the owner, 50
            // otherwise.
            mSpriteFrame.transform.localScale = new Vector3(mSpriteFrame.transform.localScale.x, 80f, 0);
        }
        else
        {
            // Removing the UIButtonMessage leaves the button visible but inert for non-owners.
            Destroy(mButtonScene.GetComponent<UIButtonMessage>());
            mSpriteFrame.transform.localScale = new Vector3(mSpriteFrame.transform.localScale.x, 50f, 0);
        }
    }

    void ButtonScene()
    {
        // Setting SCENE_CHANGE before opening the map makes a TeamSceneList click there send a
        // room-info change instead of creating a room.
        TeamDuplicateData.mRoomState = TeamRoomEnum.SCENE_CHANGE;
        WndBase.Create("TeamDuplicate/PanelTeamMap", transform.parent.gameObject, (go) =>
        {
            go.transform.localPosition = new Vector3(0, 0, -33);
        });
    }

}
