/*
 * One member row. Init keeps the member record for getData and fills the name (prefixed with a
 * leader tag for the clan leader), level, contribution and fight-status labels.
 */
using UnityEngine;

/// <summary>
/// One member row of the clan's manage tab.
/// </summary>
public class ClanMemberDEntry : Unit
{
    public static Vector3 Size = new Vector3(640f, 70f, 0f);

    public UILabel lbName;
    public UILabel lbGrade;
    public UILabel lbContribution;
    public UILabel lbStatus;

    CMD_G_FightTeamMember mData;

    public void Init(ClanData clan, CMD_G_FightTeamMember member)
    {
        mData = member;
        lbName.text = (clan.IsClanLeader(member.dwUserID) ? UILabelEx.Get("[FF8401]队长[-] ") : string.Empty) + member.cNickName;
        lbGrade.text = "LV." + member.iGrade;
        lbContribution.text = UILabelEx.Get("贡献：") + member.iContribution;
        // Status index 1 decides the fight label. ClanNetMsg reads index 0 of the same iStatus for
        // the friend-list status.
        lbStatus.text = ClientData.GetStatus(1, member.iStatus) ? UILabelEx.Get("[30ff00]可出战[-]") : UILabelEx.Get("[949494]不可出战[-]");
    }

    public CMD_G_FightTeamMember getData()
    {
        return mData;
    }
}
