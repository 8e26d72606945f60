/*
 * Fills one team row of a leaderboard. SetData turns the incoming zero-based rank into a one-based
 * display rank and shows it in the digit widget. The top three ranks also get a badge sprite. It
 * then writes the admin, member count, team name and power into labels, each wrapped in NGUI
 * colour markup. Every widget is optional and is skipped when it is unassigned.
 */
using UnityEngine;

public class LBTeamItem : MonoBehaviour
{
    private uint m_iTeamId;

    public UISprite m_SpBadge;
    public ArtDigits m_adRank;
    public UILabel m_lbAdmin;
    public UILabel m_lbCount;
    public UILabel m_lbTeamName;
    public UILabel m_lbTeamPower;

    //--------------------------------------------------------------
    public void SetData(uint iTeamId, int iRank, string szAdmin, int iCount, string szTeamName, int iTeamPower)
    {
        // The rank arrives zero-based, so 0 becomes 1: the first row shows "1" and gets the
        // "win_1" badge.
        ++iRank;
        m_iTeamId = iTeamId;

        if (null != m_adRank)
        {
            m_adRank.SetValueEffect(iRank, ArtDigits.EAlign.Middle, ArtDigits.EEffect.None);

            // The badge is only updated inside the rank check, so without a rank widget the badge
            // keeps whatever state it had.
            if (null != m_SpBadge)
            {
                switch (iRank)
                {
                    case 1:
                    case 2:
                    case 3:
                        m_SpBadge.gameObject.SetActive(true);
                        m_SpBadge.spriteName = "win_" + iRank.ToString();
                        break;
                    // Ranks 4 and above hide the badge, so only the top three show one.
                    default:
                        m_SpBadge.gameObject.SetActive(false);
                        break;
                }
            }
        }

        if (null != m_lbAdmin)
        {
            m_lbAdmin.text = "[412100]" + szAdmin.ToString() + "[-]";
        }

        if (null != m_lbCount)
        {
            m_lbCount.text = "[412100]" + iCount.ToString() + "[-]";
        }

        if (null != m_lbTeamName)
        {
            m_lbTeamName.text = "[412100]" + szTeamName.ToString() + "[-]";
        }

        if (null != m_lbTeamPower)
        {
            // Power uses a different colour tag from the other labels, and "[-]" closes the colour
            // span.
            m_lbTeamPower.text = "[ffe326]" + iTeamPower.ToString() + "[-]";
        }
    }

    //--------------------------------------------------------------
    private void CheckPlayeInfo()
    {

    }
}
