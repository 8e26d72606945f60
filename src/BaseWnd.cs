using UnityEngine;

/// <summary>
/// The base of the game's windows: the open and close sound and animation of UIWindow.
/// </summary>
public class BaseWnd : UIWindow
{
}
