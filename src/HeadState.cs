using UnityEngine;

/// <summary>
/// The icon over a worker's head; an empty name hides it. When clickable, a click on it sends
/// func to target.
/// </summary>
public class HeadState : MonoBehaviour
{
    public UISprite m_spIcon;

    public void SetHeadState(string icon, bool bClick = false, GameObject target = null, string func = null)
    {
        gameObject.SetActive(!string.IsNullOrEmpty(icon));
        m_spIcon.spriteName = icon;
        BoxCollider box = m_spIcon.GetComponent<BoxCollider>();
        if (box != null)
            box.enabled = bClick;
        if (bClick)
            GlobalMethod.RegistObjectMessage(m_spIcon.gameObject, target, func, UIButtonMessage.Trigger.OnClick);
    }
}
