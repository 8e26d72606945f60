using UnityEngine;

/// <summary>
/// The player card's shared pieces.
/// </summary>
public static class ViewPlayerBaseInfo
{
    /// <summary>
    /// Shows the heraldry effect of this kind on sp, or hides sp for 0.
    /// </summary>
    public static void SetHeraldryEffectType(UISprite sp, int type)
    {
        sp.gameObject.SetActive(type != 0);
        if (type != 0)
        {
            sp.spriteName = "wenzhang_" + type;
            sp.MakePixelPerfect();
        }
    }
}
