/*
 * Shows the first announcement from the global data in a closable window. Both the close button
 * and the window's background collider call OnClose. InitDisplay fills the text list, waits one
 * frame, then puts a collider on the list's parent.
 */
using System.Collections;
using UnityEngine;

public class ActiveNoctice : MasterWnd
{
    public UIButton btnClose;
    public UITextListEx m_lbAnnouncement;

    void Start()
    {
        GlobalMethod.RegistObjectMessage(btnClose.gameObject, gameObject, "OnClose", UIButtonMessage.Trigger.OnClick, true);
        MasterWnd.InitCollider(gameObject, "OnClose", true);
        Unit.CreateSubPanel(gameObject);
    }

    void Update()
    {
    }

    protected override IEnumerator InitDisplay()
    {
        UpdateDisplay();

        yield return null;

        // 将BoxCollider的center的z归零
        var parentContent = m_lbAnnouncement.transform.parent;
        BoxCollider box = NGUITools.AddWidgetCollider(parentContent.gameObject);
        // Subtracting z sets only z to zero, so a center of (3, 4, -2) becomes (3, 4, 0).
        box.center += new Vector3(0, 0, -box.center.z);
    }

    public void UpdateDisplay()
    {
        XMap<long, System.ValueType> dict = PlayerData.GlobalData.GetDict((int)GlobalDataType.AnnouncementInfo);
        foreach (CMD_G_Announcement item in dict.Values)
        {
            m_lbAnnouncement.Add(item.cContent);
            break;
        }
    }
}
