/// <summary>
/// The element power window's id helpers.
/// </summary>
public static class ElmWndPower
{
    /// <summary>
    /// The flag (class) an army belongs to; a class id is its own flag.
    /// </summary>
    public static int UnitID2FlagID(int unitID)
    {
        G_Army army = new G_Army();
        if (ScriptInfo.GetArmyBase(unitID, ref army) && army.iFlagID != 0)
        {
            return army.iFlagID;
        }
        return unitID;
    }
}
