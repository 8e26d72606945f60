// Replacement for NGUI 2.x's UISprite: keeps its atlas and sprite name; pixel-perfect size comes from the atlas.
using UnityEngine;

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName = "";

    public Texture mainTexture { get { return atlas != null ? atlas.texture : null; } }

    public void MakePixelPerfect()
    {
        UIAtlas.Sprite sp = atlas != null ? atlas.GetSprite(spriteName) : null;
        if (sp == null) return;
        cachedTransform.localScale = new Vector3(sp.outer.width, sp.outer.height, 1f);
    }
}
