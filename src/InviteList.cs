/*
 * Fills one row of the invite window from a friend record. When its button is pressed, it sends a
 * team dungeon invite for that friend, for the room held in WndInvite.
 */
using UnityEngine;

/// <summary>
/// One player in the invite window, with an invite button.
/// </summary>
public class InviteList : MonoBehaviour
{
    public UILabel mLabelName;
    public UILabel mLabelGrade;
    public UISprite mSpriteHead;
    public GameObject mButtons;

    SocialType mType;
    CMD_G_FriendData mData;

    public void Create(SocialType type, CMD_G_FriendData data, bool bInvite)
    {
        mType = type;
        mData = data;
        mLabelName.text = data.cF_NickName;
        mLabelGrade.text = "LV." + data.iF_Grade;
        mSpriteHead.spriteName = "head_" + data.iF_Occupation;
        // The button is the child named "0" of mButtons. It is hidden when bInvite is false, but
        // its click is registered either way.
        GameObject button = mButtons.transform.FindChild("0").gameObject;
        button.SetActive(bInvite);
        GlobalMethod.RegistObjectMessage(button, gameObject, "ButtonInvite");
    }

    void ButtonInvite()
    {
        CMD_G_TeamDuplicateInvite cmd = new CMD_G_TeamDuplicateInvite();
        cmd.dwUserID = PlayerInfo.m_dwGameID;
        cmd.dwInviteID = mData.dwF_UID;
        cmd.iType = (int)mType;
        // Room, scene and difficulty come from WndInvite's static fields, so they must be set
        // before a click.
        cmd.iRoomID = WndInvite.mRoomID;
        cmd.iSceneID = WndInvite.mSceneID;
        cmd.iDifficulty = WndInvite.mDifficulty;
        byte[] bytes = Converter.Struct2Bytes<CMD_G_TeamDuplicateInvite>(cmd);
        HandleGameNetMessage.SendNetData(bytes, CMD_GAME.MAIN_G_TEAM_DUPLICATE, CMD_GAME.SUB_G_TEAMDUPLICATE_INVITEPLAYER);
    }
}
