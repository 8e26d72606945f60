using UnityEngine;

/// <summary>The icon of a resource with a value beside it (a price, an amount).</summary>
public class IconValue : MonoBehaviour
{
    public UISprite spIcon;
    public UILabel lbValue;

    public void Init(GuideLack.ELackType t, int id, int value, string suffix)
    {
        spIcon.spriteName = "res_" + id;
        Init(value, suffix);
    }

    public void Init(int value, string suffix)
    {
        lbValue.text = value + suffix;
    }
}
