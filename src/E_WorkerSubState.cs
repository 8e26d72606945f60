/// <summary>
/// A worker's step within its job, numbered from eNon (0) upward in declaration order.
/// </summary>
public enum E_WorkerSubState
{
    eNon = 0,
    eRun,
    eAdjust,
    eProduct,
    eCreateBuild,
    eApllying,
    eApllyed,
    eHavesting,
}
