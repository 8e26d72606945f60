/// <summary>The attributes a buff item changes.</summary>
public struct G_ItemBuff
{
    public struct Attribute
    {
        public float fValue;
    }

    public Attribute[] Attr;
}
