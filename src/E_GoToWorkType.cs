/// <summary>
/// eNomal: the worker runs to the building; eAtOnce: it is put there at once.
/// </summary>
public enum E_GoToWorkType
{
    eNomal = 0,
    eAtOnce,
}
