/// <summary>
/// An owned title as the client keeps it: ibTime is Time.time when its effective time (seconds)
/// started counting.
/// </summary>
public struct G_TitleData
{
    public int iTitleID;
    public int ibTime;
    public int iEffectiveTime;
    public bool bIsUse;
}
