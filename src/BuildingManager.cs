/// <summary>
/// The town the city scene shows (the player's own or a visited one) and its buildings by ID.
/// </summary>
public static class BuildingManager
{
    public enum TownType
    {
        Own,
        SpiteVisit,
    }

    public static TownType m_townType = TownType.Own;
    public static XMap<int, BuildingDataInfo> m_buildingData = new XMap<int, BuildingDataInfo>();

    public static TownType GetTownType()
    {
        return m_townType;
    }

    /// <summary>
    /// The building's data, or null when the town has no such building.
    /// </summary>
    public static BuildingDataInfo GetBuildingData(int iBuildingID)
    {
        return m_buildingData[iBuildingID];
    }
}
