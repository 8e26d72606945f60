using UnityEngine;

/// <summary>
/// A countdown label: it ticks down each second and shows hh:mm:ss (days first with bDay) in
/// m_labelTime; at zero it is done and calls onDone.
/// </summary>
public class CityTime : MonoBehaviour
{
    public UILabel m_labelTime;

    float m_fEndTime;
    bool m_bDay;
    bool m_bDone = true;
    System.Action m_onDone;

    public void SetTime(int iSeconds, bool bDay, System.Action onDone = null)
    {
        m_fEndTime = Time.time + iSeconds;
        m_bDay = bDay;
        m_onDone = onDone;
        m_bDone = false;
        Show();
    }

    public bool IsDone()
    {
        return m_bDone;
    }

    void Update()
    {
        if (!m_bDone)
            Show();
    }

    void Show()
    {
        int iLeft = System.Math.Max(0, (int)System.Math.Ceiling(m_fEndTime - Time.time));
        string strDay = m_bDay && iLeft >= 86400 ? iLeft / 86400 + UILabelEx.Get("天") : string.Empty;
        m_labelTime.text = strDay + GlobalMethod.TimeToString(m_bDay ? iLeft % 86400 : iLeft);
        if (iLeft == 0)
        {
            m_bDone = true;
            if (m_onDone != null)
                m_onDone();
        }
    }
}
