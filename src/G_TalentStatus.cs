/// <summary>One level row of a talent.</summary>
public struct G_TalentStatus
{
    public int iPrevID;
    public int iSkillID;
    public byte[] strName;
}
