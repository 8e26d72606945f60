/// <summary>
/// A piece of building work waiting for a worker.
/// </summary>
public class WorkerTaskNode
{
    public int iBuildingID;
    public E_GoToWorkType eType;
    public E_WorkerMainState eState;
}
