/// <summary>
/// Main state of a building: eIdle is 0 and eUpGrading is 1.
/// </summary>
public enum BuildingMainState
{
    eIdle = 0,
    eUpGrading,
}
