using UnityEngine;

/// <summary>
/// The arrow that points the player to the next step; Pause hides it, Continue shows it again.
/// </summary>
public class GuideArrow : MonoBehaviour
{
    static GuideArrow m_arrow;

    void Awake()
    {
        m_arrow = this;
    }

    public static void Pause()
    {
        if (m_arrow != null)
            m_arrow.gameObject.SetActive(false);
    }

    public static void Continue()
    {
        if (m_arrow != null)
            m_arrow.gameObject.SetActive(true);
    }
}
