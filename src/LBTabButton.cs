/*
 * Tab buttons that switch the leaderboard window between boards, with one button highlighted at a
 * time. The static m_Active field is shared by every instance and records which button carries the
 * "bt_cheng" sprite.
 */
using UnityEngine;

public class LBTabButton : MonoBehaviour 
{
    public WndLeaderboard.EActiveLeaderboard    m_Tab;
    public WndLeaderboard                       m_Window;

    static LBTabButton m_Active = null;

    void Start()
    {
        // At start, only the button named "BtLevel" claims the highlight, and only if no button is
        // active yet.
        if (null == m_Active && "BtLevel" == name)
        {
            m_Active = this;
            transform.FindChild("Background").GetComponent< UISprite >().spriteName = "bt_cheng";
        }
        

    }

    void OnClick()
    {
        if( null != m_Window )
        {
            if( null == m_Active )
            {
                m_Active = this;
            }
            else
            {
                // The highlight is removed from the old button before it moves to this one, and
                // the window then switches tabs.
                m_Active.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "bt_lv";
                m_Active = this;
            }
            transform.FindChild("Background").GetComponent<UISprite>().spriteName = "bt_cheng";
            m_Window.ChangeTab(m_Tab);
            UIFloatMenu.Close();
        }
    }
}
