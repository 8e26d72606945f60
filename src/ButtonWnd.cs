using UnityEngine;

/// <summary>
/// A button that opens a window, with a badge telling how many things wait there.
/// </summary>
public class ButtonWnd : MonoBehaviour
{
    public UILabel lbTip;

    /// <summary>
    /// The badge text; a blank text hides the badge.
    /// </summary>
    public string Tip
    {
        set
        {
            lbTip.text = value;
            lbTip.gameObject.SetActive(value.Trim().Length > 0);
        }
    }
}
