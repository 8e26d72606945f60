/// <summary>What the player lacks, for the guide that tells where to get it.</summary>
public class GuideLack
{
    public enum ELackType
    {
        ELT_RES,
    }
}
