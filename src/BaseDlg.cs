using UnityEngine;

/// <summary>
/// A dialog shown inside a window's panel; "OnClose" closes it with the close animation.
/// </summary>
public class BaseDlg : BaseWnd
{
    public virtual void UpdateDisplay()
    {
    }
}
