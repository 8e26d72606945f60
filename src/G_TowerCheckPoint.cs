/// <summary>A checkpoint of the element tower.</summary>
public struct G_TowerCheckPoint
{
    public byte[] cName;
}
