using UnityEngine;

/// <summary>
/// The chat line of the town screen: shows the latest chat text.
/// </summary>
public class TownChat : MonoBehaviour
{
    private static TownChat m_Instance;

    public UILabel m_lbChat;

    private void Awake()
    {
        m_Instance = this;
    }

    public static void UpdateTownChat(string txt)
    {
        if (m_Instance != null)
        {
            m_Instance.m_lbChat.text = txt;
        }
    }
}
