/*
 * Drives a pull lever made of a ball, which is this button's parent transform, and a pole taken
 * from the base class's nomalEffect. Update mirrors the pole vertically while the ball is below
 * the midpoint. On release, the ball springs back to its start position, and if it was released
 * below the midpoint while the lottery panel is the current window, that window receives ClickRun.
 */
using UnityEngine;

public class BtRocker : EffectButton
{

    private Transform ballTrans;
    private Transform poleTrans;
    private Vector3 m_oldPosition;
    private Vector3 m_poleSize;

    /// <summary>
    /// Only the y value of -125 is used, as the point below which the lever counts as pulled.
    /// </summary>
    private Vector3 m_midPosition = new Vector3(0, -125);

    void Start()
    {
        ballTrans = transform.parent;
        m_oldPosition = ballTrans.localPosition;
        // The pole is the base class's normal effect object; its original scale is saved so Update
        // can restore it.
        poleTrans = (nomalEffect != null) ? nomalEffect.transform : null;
        if (poleTrans != null)
        {
            m_poleSize = poleTrans.localScale;
        }
    }

    void Update()
    {
        if (ballTrans.localPosition.y < m_midPosition.y)
        {
            // Negating the y scale mirrors the pole to point downward while the ball is below the
            // midpoint.
            poleTrans.localScale = new Vector3(m_poleSize.x, -m_poleSize.y, m_poleSize.z);
        }
        else
        {
            poleTrans.localScale = m_poleSize;
        }
    }

    protected override void OnPress(bool pressed)
    {
        if (enabled && m_bEnabled)
        {
            if (ballTrans != null && pressed == false)
            {
                // Springs the ball back with strength 13 to the local position recorded in Start.
                SpringPanel.Begin(ballTrans.gameObject, m_oldPosition, 13f);

                // The position is read right after the spring is started, so it is still the
                // position at release and decides whether the pull counts.
                if (ballTrans.localPosition.y < m_midPosition.y && MasterWnd.Wnd is LotteryActivitiesPanel)
                {
                    MasterWnd.Wnd.gameObject.SendMessage("ClickRun", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }
}
