/// <summary>A lottery wheel: grade, draws a day, gold cost base and step, diamond cost.</summary>
public struct G_TurntableBase
{
    public int iTurntableID;
    public int iGrade;
    public int iCountMax;
    public int iGold;
    public int iGoldCF;
    public int iDiamod;
    public int iDiamodCF;
}
