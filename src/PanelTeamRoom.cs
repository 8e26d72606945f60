/*
 * Redraws from TeamDuplicateData's current room record each time UpdateDisplay runs, starting from
 * Start. The invite button opens WndInvite for that room.
 */
using UnityEngine;

/// <summary>
/// The team dungeon's room: its header, the three seats, and the button that invites players.
/// </summary>
public class PanelTeamRoom : WndBase
{
    public TeamRoomInfo mRoomInfo;
    /// <summary>
    /// Three seats, matched by index to the room's UserInfo and iStatus entries.
    /// </summary>
    public TeamUserSlot[] mSlots = new TeamUserSlot[3];
    public GameObject mButtonInvite;

    void Start()
    {
        GlobalMethod.RegistObjectMessage(mButtonInvite, gameObject, "ButtonInvite");
        UpdateDisplay();
    }

    public override void UpdateDisplay(object obj = null)
    {
        CMD_G_TeamDuplicateRoomInfo info = TeamDuplicateData.mTeamRoomData.mRoomInfo;
        mRoomInfo.Init(info.iSceneID, info.iDifficulty);
        for (int i = 0; i < mSlots.Length; ++i)
        {
            CMD_G_TeamDuplicateUserInfo user = info.UserInfo[i];
            mSlots[i].bActivate = true;
            // A user id of 0 marks an empty seat. The seat is cleared but still activated.
            if (user.dwUserID == 0)
            {
                mSlots[i].RemoveObj(null);
                continue;
            }
            TeamUserStruct data = new TeamUserStruct();
            data.dwUserID = user.dwUserID;
            data.cUserName = ChatInput.BytesToString(user.cUserName);
            data.iTitleId = user.iTitleId;
            data.iGrade = user.iGrade;
            data.iFightingPower = user.iFightingPower;
            data.iOccupation = user.iOccupation;
            data.EquipedElmData = user.iEquipedElm;
            // The owner is whichever user's id equals dwOwnerID.
            data.isRoomOnwer = user.dwUserID == info.dwOwnerID;
            data.status = info.iStatus[i];
            mSlots[i].AddObj(data);
        }
    }

    void ButtonInvite()
    {
        CMD_G_TeamDuplicateRoomInfo info = TeamDuplicateData.mTeamRoomData.mRoomInfo;
        // Passes the room's ids along with this panel's GameObject.
        WndInvite.Show(info.iRoomID, info.iSceneID, info.iDifficulty, gameObject);
    }
}
