/// <summary>
/// Building type codes of the building table.
/// </summary>
public enum BuildingType
{
    Tuteng = 1,
    Decorate = 2,
}
