// Replacement for NGUI 2.x's UIImageButton: swaps its target sprite between the normal and pressed images.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;

    void Awake()
    {
        if (target == null) target = GetComponentInChildren<UISprite>();
    }

    void OnPress(bool pressed)
    {
        if (enabled && target != null)
        {
            target.spriteName = pressed ? pressedSprite : normalSprite;
            target.MakePixelPerfect();
        }
    }
}
