public class NLibGlobal
{
    /// <summary>GlobalData slot numbers.</summary>
    public enum SensesNodeType
    {
        E_SensesNode_ActiveReward = 105,
    }
}
