/*
 * Shows one rank entry: the first child label gets the trimmed rank name, and once the item icon
 * atlas loads, OtherHandler sets the first child sprite to a fixed icon.
 */
using UnityEngine;

public class Rank : Obj<G_RankStatus>
{
    void Start()
    {
    }

    void Update()
    {
    }

    static void OtherHandler(UIAtlas atlas, UISprite s)
    {
        s.spriteName = "icon_junxian";
    }

    static AssetBundleLoader.DelegateAtlas adh;

    public override void Init(G_RankStatus data)
    {
        base.Init(data);
        GetComponentInChildren<UILabel>().text = Converter.RealTrim(ref data.strName);

        var sp = GetComponentInChildren<UISprite>();
        AssetBundleLoader.LoadAtlas("DynamicPrefabs/Icon/ICOItem", sp, OtherHandler);
    }
}
