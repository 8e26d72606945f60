using UnityEngine;

/// <summary>
/// A boss's HP bar: the fill runs from one value to the other over a short time.
/// </summary>
public class BossHPBar : MonoBehaviour
{
    public UISprite m_spFill;
    public UILabel m_lbHP;
    public float m_fDuration = 0.5f;

    float mWidth;
    float mFrom;
    float mTo;
    float mStart;

    void Awake()
    {
        mWidth = m_spFill.transform.localScale.x;
    }

    public void UpdateHP(int from, int to, int max)
    {
        mFrom = max > 0 ? (float)from / max : 0f;
        mTo = max > 0 ? (float)to / max : 0f;
        mStart = Time.time;
        m_lbHP.text = to + "/" + max;
        SetFill(mFrom);
    }

    void Update()
    {
        float t = m_fDuration > 0 ? Mathf.Clamp01((Time.time - mStart) / m_fDuration) : 1f;
        SetFill(mFrom + (mTo - mFrom) * t);
    }

    void SetFill(float ratio)
    {
        Vector3 scale = m_spFill.transform.localScale;
        m_spFill.transform.localScale = new Vector3(mWidth * ratio, scale.y, scale.z);
    }
}
