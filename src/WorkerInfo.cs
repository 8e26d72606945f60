/// <summary>
/// What a worker is doing: its states, building, event and place in the build shuffle.
/// </summary>
public class WorkerInfo
{
    public E_WorkerMainState mainState;
    public E_WorkerSubState subState;
    public BuildingModel building;
    public string strEventIcon = string.Empty;
    public int iEventID;
    public int iAwardID;
    public int iEventIndex;
    public int iLocalID;
    public E_WorkerType eWorkerType;
}
