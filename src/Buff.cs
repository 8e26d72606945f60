/// <summary>
/// A buff in a slot: the icon of its buff item.
/// </summary>
public class Buff : Obj<CMD_G_BuffData>
{
    public UISprite spIcon;

    public override void Init(CMD_G_BuffData d)
    {
        base.Init(d);
        spIcon.spriteName = "it_" + Item.GetBase(d.iID).iIcon;
    }
}
