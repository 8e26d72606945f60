/// <summary>An item of the item table.</summary>
public struct G_ItemBase
{
    public int iID;
    public int iTID;
    public int iClass;
    public int iLevel;
    public int iQuality;
    public int iIcon;
    public int iPrice;
    public byte[] szName;
    public byte[] szDesc;
}
