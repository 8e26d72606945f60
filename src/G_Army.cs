/// <summary>A unit of the army table.</summary>
public struct G_Army
{
    public int iArmyCampGrade;
    public int iFlagID;
    public byte[] cArmyName;
}
