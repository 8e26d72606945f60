/// <summary>
/// Worker kinds. Only the normal kind, 0, is declared.
/// </summary>
public enum E_WorkerType
{
    eNomal = 0,
}
