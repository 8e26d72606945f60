/// <summary>
/// eNomal: the worker runs to the building.
/// </summary>
public enum E_GoToWorkType
{
    eNomal = 0,
}
